/*
 * Checks, through the engine log and the ads manager, that a story hides banner 1 and icon 1 and
 * shows them again after its taps end, and that starting in ads-pending mode swaps the footer apps
 * and wall ad for a second wall ad.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void StoryHidesTheAdsAndShowsThemAtItsEnd()
	{
		Start(AtStage(8));
		List<string> log = new List<string>();
		EngineHost.OnLog += log.Add;
		Get<GamePlayMng>("UI Root").setStory("Product01");
		Wait(1.6f);
		Assert.Equal(new[] { "Ads: banner 1 hidden", "Ads: icon 1 hidden" }, log);
		for(int i = 0; i < 7; i++) {
			Wait(0.5f);
			Tap("PopUpStory01(Clone)/TapBtn");
		}
		// The banner is expected to be still hidden 1.4 s after the last tap and shown 0.2 s
		// later.
		Wait(1.4f);
		Assert.False(AdsManager.instance.IsBannerShown(1));
		Wait(0.2f);
		Assert.True(AdsManager.instance.IsIconShown(1));
		Assert.True(AdsManager.instance.IsBannerShown(1));
	}

	[Fact]
	public void OtherAppsAndWallAdWaitOutPendingMode()
	{
		Start(AtStage(8));
		Find("Footer/Apps/JapanDoll");
		Find("Footer/WallAd");
		Assert.Null(ExampleHost.Find("Footer/WallAd2"));

		Start(AtStage(8), adsPending: true);
		Assert.Null(ExampleHost.Find("Footer/Apps"));
		Assert.Null(ExampleHost.Find("Footer/WallAd"));
		Find("Footer/WallAd2");
	}
}
