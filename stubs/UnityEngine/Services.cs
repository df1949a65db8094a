// Stand-in for the Unity engine: Time, Debug, Screen, Application and Resources.
namespace UnityEngine
{
	/// <summary>Set by the host's frame loop.</summary>
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	/// <summary>Every line goes to EngineHost.OnLog; errors also to EngineHost.Errors.</summary>
	public static class Debug
	{
		public static void Log(object message) { EngineHost.Log(Text(message), ""); }
		public static void LogWarning(object message) { EngineHost.Log(Text(message), "WARNING: "); }
		public static void LogError(object message) { EngineHost.Log(Text(message), "ERROR: "); }

		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 640;
		public static int height { get; private set; } = 1136;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application
	{
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	/// <summary>Loads the prefabs that the host registered by name.</summary>
	public static class Resources
	{
		public static Object Load(string path) { return EngineHost.FindPrefab(path); }
		public static void UnloadUnusedAssets() { }
	}
}
