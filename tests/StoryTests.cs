/*
 * Plays stories through their tap buttons and checks what each ending does. The endings fade,
 * clear bStoryActiveFlg, slide a product's lock away, raise the tutorial stage, set face sprites
 * and set the opening's OpFinish.
 */
using UnityEngine;
using Xunit;

public class StoryTests : GameTest
{
	// Taps the story on, waiting out the characters' jumps (the tap button is off 0.4 s)
	internal static void Play(int taps)
	{
		for(int i = 0; i < taps; i++) {
			Wait(0.5f);
			Tap("TapBtn");
		}
	}

	internal static GamePlayMng Manager()
	{
		return Get<GamePlayMng>("UI Root");
	}

	[Fact]
	public void StoryEndFadesClearsTheFlagAndOpensItsLock()
	{
		Start(AtStage(8));
		Manager().setStory("Product01");
		Wait(1.6f);
		Assert.True(GameStatusMng.bStoryActiveFlg);
		Play(6);
		Assert.Equal(new[] { "PopUpStory01" }, ExampleHost.PopUps());

		// The seventh tap ends story 01. The flag stays set through the 1.4 s fade and is clear by
		// 1.6 s.
		Play(1);
		Find("UI/FadeIn(Clone)");
		Wait(1.4f);
		Assert.True(GameStatusMng.bStoryActiveFlg);
		Wait(0.2f);
		Assert.False(GameStatusMng.bStoryActiveFlg);
		Assert.Equal(new[] { "-" }, ExampleHost.PopUps());
		// Lock01's x is read before and after 0.1 s to show that it moves. A second later it is
		// gone, while Lock02 stays.
		float x = Find("sub01/Lock01").transform.localPosition.x;
		Wait(0.1f);
		Assert.NotEqual(x, Find("sub01/Lock01").transform.localPosition.x);
		Wait(1);
		Assert.Null(ExampleHost.Find("sub01/Lock01"));
		Find("sub02/Lock02");
	}

	[Fact]
	public void Story02EndRaisesStage5To6Only()
	{
		foreach(int stage in new[] { 5, 8 }) {
			Start(AtStage(stage));
			Manager().setStory("Product02");
			Wait(1.5f);
			// Sixteen taps leave the stage unchanged. The seventeenth ends story 02, raising stage
			// 5 to 6 and leaving stage 8 as it is.
			Play(16);
			Assert.Equal(stage, PlayerPrefs.GetInt("Tutorial"));
			Play(1);
			Assert.Equal(stage == 5 ? 6 : 8, PlayerPrefs.GetInt("Tutorial"));
		}
	}

	[Fact]
	public void StoryFacesUseTheNamesOfTheOtherScenes()
	{
		var cases = new (string nn, int taps, string face, string sprite)[] {
			("06", 11, "Char/Noroko/Face", "Chara_noroko_bikkuri"), ("08", 19, "Char/Urara/Face", "Chara_urara_doya") };
		foreach(var c in cases) {
			Start(AtStage(8));
			Manager().setStory("Product" + c.nn);
			Wait(1.5f);
			Play(c.taps);
			Assert.Equal(c.sprite, Get<UISprite>("PopUpStory" + c.nn + "(Clone)/" + c.face).spriteName);
		}
	}

	[Fact]
	public void OpeningEndSetsOpFinishAndOpensTutorial01()
	{
		Start();
		// The opening takes 23 taps and sets OpFinish on the last one. Tutorial01 opens 1.6 s
		// later.
		Play(22);
		Assert.Equal(0, PlayerPrefs.GetInt("OpFinish"));
		Play(1);
		Assert.Equal(1, PlayerPrefs.GetInt("OpFinish"));
		Wait(1.6f);
		Assert.Equal(new[] { "Tutorial01" }, ExampleHost.PopUps());
		Find("MainArea/TutorialArrow01(Clone)");
	}
}
