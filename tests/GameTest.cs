using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A test plays the example's scene: a save written by hand, the game started on it, taps and
/// waits. No script may throw meanwhile: the engine's logged errors must stay empty.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N") + ".prefs");

	/// <summary>Saves past the opening story at a tutorial stage, as "int Tutorial=N" lines.</summary>
	protected static string AtStage(int stage)
	{
		return "int OpFinish=1\nint Tutorial=" + stage + "\n";
	}

	protected void Start(string save = "", int width = 640, int height = 1136, bool adsPending = false)
	{
		File.WriteAllText(prefs, save);
		ExampleHost.Start(prefs, width, height, null, adsPending);
	}

	protected static void Tap(string path)
	{
		string result = ExampleHost.Tap(path);
		Assert.StartsWith("tapped", result);
	}

	protected static void Wait(float seconds)
	{
		EngineHost.Run(seconds);
	}

	protected static GameObject Find(string path)
	{
		GameObject go = ExampleHost.Find(path);
		Assert.NotNull(go);
		return go;
	}

	protected static T Get<T>(string path) where T : Component
	{
		return Find(path).GetComponent<T>();
	}

	public void Dispose()
	{
		File.Delete(prefs);
		Assert.Empty(EngineHost.Errors);
	}
}
