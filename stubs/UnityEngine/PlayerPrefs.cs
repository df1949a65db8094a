// Stand-in for the Unity engine: PlayerPrefs, kept in memory and saved to the plain-text file the host names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// File format, one key a line: "int Tutorial=3", "float BonusRemainTime=12.5", "string Name=text"
	/// (invariant numbers; in strings a backslash is written "\\" and a line break "\n").
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		}

		/// <summary>A missing key gives the default, and a null default gives "".</summary>
		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object v) && v is string s ? s : (defaultValue ?? "");
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		/// <summary>Writes EngineHost.PrefsFile; with no file named it keeps memory only.</summary>
		public static void Save()
		{
			string file = EngineHost.PrefsFile;
			if (file == null) return;
			List<string> keys = new List<string>(values.Keys);
			keys.Sort(StringComparer.Ordinal);
			StringBuilder sb = new StringBuilder();
			foreach (string key in keys)
			{
				object v = values[key];
				if (v is int i) sb.Append("int ").Append(key).Append('=').Append(i.ToString(CultureInfo.InvariantCulture));
				else if (v is float f) sb.Append("float ").Append(key).Append('=').Append(f.ToString(CultureInfo.InvariantCulture));
				else sb.Append("string ").Append(key).Append('=').Append(((string)v).Replace("\\", "\\\\").Replace("\n", "\\n"));
				sb.Append('\n');
			}
			File.WriteAllText(file, sb.ToString());
		}

		internal static void Clear() { values.Clear(); }

		/// <summary>Replaces what is in memory by the file's keys; a line it cannot read is skipped with a warning.</summary>
		internal static void Load(string file)
		{
			values.Clear();
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.TrimEnd('\r');
				if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
				int space = line.IndexOf(' ');
				int eq = space < 0 ? -1 : line.IndexOf('=', space + 1);
				if (eq < 0 || !ReadLine(line.Substring(0, space), line.Substring(space + 1, eq - space - 1), line.Substring(eq + 1)))
					Debug.LogWarning("PlayerPrefs: cannot read line: " + line);
			}
		}

		static bool ReadLine(string type, string key, string text)
		{
			if (key.Length == 0) return false;
			if (type == "int" && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) values[key] = i;
			else if (type == "float" && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) values[key] = f;
			else if (type == "string") values[key] = Unescape(text);
			else return false;
			return true;
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int k = 0; k < s.Length; k++)
			{
				if (s[k] == '\\' && k + 1 < s.Length)
				{
					k++;
					sb.Append(s[k] == 'n' ? '\n' : s[k]);
				}
				else sb.Append(s[k]);
			}
			return sb.ToString();
		}
	}
}
