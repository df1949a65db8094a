using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: starts the scene, finds objects by path, delivers taps and tells what is on
/// screen. Used by the example program and by the tests.
/// </summary>
public static class ExampleHost
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	/// <summary>
	/// A new run: clean engine, screen size, save file (null: memory only), scene built and loaded,
	/// one frame. log, when given, gets every log line from the start on; adsPending puts the ad
	/// service in its pending mode before the scene loads.
	/// </summary>
	public static void Start(string prefsFile, int width, int height, Action<string> log = null, bool adsPending = false)
	{
		EngineHost.Reset();
		if(log != null) {
			EngineHost.OnLog += log;
		}
		ResetStatics();
		Screen.SetResolution(width, height, false);
		EngineHost.PrefsFile = prefsFile;
		GameObject root = SceneBuilder.Build();
		root.transform.FindChild("AdsManager").GetComponent<AdsManager>().bIsPendingMode = adsPending;
		EngineHost.LoadScene(root);
		EngineHost.Step();
	}

	// The scripts keep their state in statics: a second run in one process starts from their
	// initial values, as a new launch of the app would (taken on the first run)
	static Dictionary<FieldInfo, object> initialStatics;

	static void ResetStatics()
	{
		bool first = initialStatics == null;
		if(first) {
			initialStatics = new Dictionary<FieldInfo, object>();
		}
		foreach(Type t in new Type[] { typeof(GameSettingMng), typeof(GameStatusMng) }) {
			foreach(FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if(f.IsLiteral || f.IsInitOnly) {
					continue;
				}
				if(first) {
					initialStatics[f] = f.GetValue(null);
				} else {
					f.SetValue(null, initialStatics[f]);
				}
			}
		}
	}

	/// <summary>
	/// The live, active object whose path (names joined by "/") ends in path; the one created
	/// last when several match. Null when none.
	/// </summary>
	public static GameObject Find(string path)
	{
		path = path.Trim().Trim('/');
		GameObject found = null;
		foreach(GameObject go in EngineHost.LiveObjects) {
			if(go == null || !go.activeInHierarchy) {
				continue;
			}
			string full = PathOf(go);
			if((full == path || full.EndsWith("/" + path)) && (found == null || go.GetInstanceID() > found.GetInstanceID())) {
				found = go;
			}
		}
		return found;
	}

	public static string PathOf(GameObject go)
	{
		string path = go.name;
		for(Transform t = go.transform.parent; t != null; t = t.parent) {
			path = t.gameObject.name + "/" + path;
		}
		return path;
	}

	/// <summary>
	/// Taps the object at path, only when it has an enabled BoxCollider; the tap takes a frame, so
	/// what it destroys is gone after it.
	/// </summary>
	public static string Tap(string path)
	{
		GameObject go = Find(path);
		if(go == null) {
			return "tap ignored: no active object at " + path;
		}
		BoxCollider bc = go.GetComponent<BoxCollider>();
		if(bc == null) {
			return "tap ignored: " + PathOf(go) + " has no collider";
		}
		if(!bc.enabled) {
			return "tap ignored: the collider of " + PathOf(go) + " is off";
		}
		string tapped = "tapped " + PathOf(go);
		EngineHost.Click(go);
		EngineHost.Step();
		return tapped;
	}

	/// <summary>The object at path and its children, one line each.</summary>
	public static string Show(string path)
	{
		GameObject go = Find(path);
		if(go == null) {
			return "no active object at " + path;
		}
		StringBuilder sb = new StringBuilder();
		ShowTree(go, 0, sb);
		return sb.ToString().TrimEnd('\n');
	}

	static void ShowTree(GameObject go, int depth, StringBuilder sb)
	{
		Vector3 p = go.transform.localPosition;
		sb.Append(new string(' ', depth * 2)).Append(go.name);
		sb.Append(go.activeSelf ? " active" : " inactive");
		sb.Append(string.Format(Inv, " pos=({0:0.#}, {1:0.#}, {2:0.#})", p.x, p.y, p.z));
		UILabel label = go.GetComponent<UILabel>();
		if(label != null) {
			sb.Append(" text=\"").Append((label.text ?? "").Replace("\n", "\\n")).Append('"');
		}
		UISprite sprite = go.GetComponent<UISprite>();
		if(sprite != null) {
			sb.Append(" sprite=").Append(sprite.spriteName);
		}
		UISpriteAnimation anim = go.GetComponent<UISpriteAnimation>();
		if(anim != null) {
			sb.Append(" anim=").Append(anim.enabled && anim.isPlaying ? "playing" : "stopped");
		}
		BoxCollider bc = go.GetComponent<BoxCollider>();
		if(bc != null) {
			sb.Append(" collider=").Append(bc.enabled ? "on" : "off");
		}
		foreach(UITweener tw in go.GetComponents<UITweener>()) {
			sb.Append(string.Format(Inv, " {0}({1}, {2:0.00})", tw.GetType().Name, tw.enabled ? "on" : "off", tw.tweenFactor));
		}
		foreach(AudioSource au in go.GetComponents<AudioSource>()) {
			sb.Append(" audio(").Append(au.clip != null ? au.clip.name : "-").Append(au.isPlaying ? ", playing)" : ", stopped)");
		}
		sb.Append('\n');
		for(int i = 0; i < go.transform.childCount; i++) {
			ShowTree(go.transform.GetChild(i).gameObject, depth + 1, sb);
		}
	}

	/// <summary>One line: time, count, income, tap value, tutorial stage, monster, bonus, pop-ups.</summary>
	public static string Status()
	{
		string bonus = "off";
		if(GameSettingMng.bBonusFlg) {
			bonus = "on(" + BonusRemain() + "s)";
		}
		return string.Format(Inv, "t={0:0.0} count={1} perSecond={2:0.##} tap={3} tutorial={4} monster={5} bonus={6} popups={7}",
			Time.time, GameSettingMng.uGenerateMobNo, GameSettingMng.dAddSecoundMob * GameSettingMng.dAddBonus,
			GameSettingMng.uAddTapMob, PlayerPrefs.GetInt("Tutorial"), GameSettingMng.bActMonstar ? "yes" : "no",
			bonus, string.Join(",", PopUps()));
	}

	// Whole seconds of bonus left: GamePlayMng's own countdown (its GameSettingMng copy is a
	// frame late)
	static int BonusRemain()
	{
		GameObject uiRoot = GameObject.Find("UI Root");
		GamePlayMng gpMng = uiRoot != null ? uiRoot.GetComponent<GamePlayMng>() : null;
		FieldInfo f = typeof(GamePlayMng).GetField("fBonusRemainTime", BindingFlags.Instance | BindingFlags.NonPublic);
		if(gpMng != null && f != null) {
			return (int)Math.Ceiling((float)f.GetValue(gpMng));
		}
		return GameSettingMng.iBonusRemainMinutes * 60 + GameSettingMng.iBonusRemainSeconds;
	}

	/// <summary>Names of the open pop-ups under "UI": stories, tutorials, the shop, the review reward.</summary>
	public static List<string> PopUps()
	{
		List<string> names = new List<string>();
		GameObject ui = GameObject.Find("UI");
		if(ui != null) {
			for(int i = 0; i < ui.transform.childCount; i++) {
				GameObject go = ui.transform.GetChild(i).gameObject;
				string name = go.name.Replace("(Clone)", "");
				if(go.activeInHierarchy && (name.StartsWith("PopUp") || (name.StartsWith("Tutorial") && !name.StartsWith("TutorialArrow")))) {
					names.Add(name);
				}
			}
		}
		if(names.Count == 0) {
			names.Add("-");
		}
		return names;
	}
}
