/*
 * Listens to the engine log to see which URLs the footer buttons open. It reads the prefs file and
 * the popups after each restart to follow ReviewFlg from 0 to 1 to 2.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class LinkTests : GameTest
{
	readonly List<string> log = new List<string>();

	void Listen() { EngineHost.OnLog += log.Add; }

	[Fact]
	public void AppButtonsOpenTheirStorePages()
	{
		Start(AtStage(8));
		Listen();
		string[] apps = { "YokaiYashiki", "JapanDoll", "WaraDoll", "OnryoShrine", "GhostHospital" };
		foreach(string app in apps) {
			Tap("Footer/Apps/" + app);
		}
		// An unknown app name logs nothing, so only the five store ids appear.
		Find("UI Root").GetComponent<GamePlayMng>().callAppURL(new[] { "Unknown" });

		// Stripping the shared prefix leaves each app's number, in tap order.
		Assert.Equal(new[] { "01", "02", "03", "04", "05" }, log.ConvertAll(l => l.Replace("OpenURL: market://details?id=com.example.app", "")));
		Assert.Equal(0, PlayerPrefs.GetInt("ReviewFlg"));
	}

	[Fact]
	public void ReviewButtonOpensTheStoreAndSavesTheStepOnce()
	{
		Start(AtStage(8));
		Listen();
		Tap("Footer/Review");

		Assert.Equal(new[] { "OpenURL: " + GameSettingMng.AndroidReviewUrl }, log);
		Assert.Contains("int ReviewFlg=1", File.ReadAllText(prefs));
		ExampleHost.Start(prefs, 640, 1136);
		// A start with ReviewFlg=1 shows the review-complete popup and moves the flag to 2.
		Assert.Equal(new[] { "PopUpReviewComp" }, ExampleHost.PopUps());

		// rewarded: the button opens the store but does not ask again
		Tap("Footer/Review");
		ExampleHost.Start(prefs, 640, 1136);
		Assert.Equal(2, PlayerPrefs.GetInt("ReviewFlg"));
		// With the flag at 2, the next start lists no review popup, only "-".
		Assert.Equal(new[] { "-" }, ExampleHost.PopUps());
	}

	[Fact]
	public void SupportLabelOpensItsLink()
	{
		Start(AtStage(8));
		Listen();
		Tap("Footer/Support");

		Assert.Contains("OpenURL: https://example.com/support", log);
	}
}
