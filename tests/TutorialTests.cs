/*
 * Walks the tutorial through its OK buttons, purchases and exit taps, and checks which of the ten
 * buy buttons take taps at each stage. Ok opens one tutorial pop-up from the stage before it, so
 * each step can be tested on its own.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	static void Buy(string button)
	{
		Tap(button);
		Wait(0.3f);
		Tap("PopUp(Clone)/BuyBtn");
		Tap("PopUp(Clone)/CloseBtn");
	}

	static void TapExit(int times)
	{
		for(int i = 0; i < times; i++) {
			Tap("MainArea/Exit");
		}
	}

	// "1" for each product whose buy button takes taps
	static string BuyButtons()
	{
		// Products are numbered sub01 to sub10 with two digits. For example, "0100000000" means
		// only Product02's button is on.
		return string.Concat(Enumerable.Range(1, 10).Select(i => Get<BoxCollider>("sub" + i.ToString("00") + "/Product" + i.ToString("00") + "/BtnBuy").enabled ? "1" : "0"));
	}

	[Fact]
	public void WholeTutorialFromAFreshSave()
	{
		Start();
		StoryTests.Play(23);
		Wait(1.6f);
		Tap("Tutorial01(Clone)/OkBtn");
		TapExit(15);
		Tap("Tutorial02(Clone)/OkBtn");
		Buy("sub01/Product01/BtnBuy");
		Tap("Tutorial03(Clone)/OkBtn");
		// story 01 comes after the fade; the monster's first bite ends 8 s after Tutorial03
		Wait(1.5f);
		StoryTests.Play(7);
		// Waiting out the bite brings up Tutorial04. Its OK and a tap on Alice then lead to
		// Tutorial05.
		Wait(5);
		Assert.Equal(new[] { "Tutorial04" }, ExampleHost.PopUps());
		Tap("Tutorial04(Clone)/OkBtn");
		Tap("Alice");
		Wait(1.6f);
		Tap("Tutorial05(Clone)/OkBtn");
		Tap("Tutorial05(Clone)/OkBtn");
		Buy("sub02/Product02/BtnBuy");
		Wait(1.5f);
		StoryTests.Play(17);
		Wait(1.6f);
		Assert.Equal(new[] { "Tutorial07" }, ExampleHost.PopUps());
		Tap("Tutorial07(Clone)/OkBtn");
		TapExit(15);
		Buy("Footer/Exit01");
		for(int i = 0; i < 3; i++) {
			Tap("Tutorial08(Clone)/OkBtn");
		}

		Assert.Equal(8, PlayerPrefs.GetInt("Tutorial"));
		Assert.Equal("1111111111", BuyButtons());
		Assert.Equal(new[] { "-" }, ExampleHost.PopUps());
	}

	// Opens tutorial pop-up n at the stage before it and taps its OK button through its pages
	void Ok(int n, int taps)
	{
		// Starts at stage n − 1 and opens pop-up n directly. For example, Ok(5, 2) starts at stage
		// 4, taps OK twice and expects stage 5 with no pop-up left.
		Start(AtStage(n - 1));
		StoryTests.Manager().tutorialPopUp(n);
		for(int i = 0; i < taps; i++) {
			Tap("Tutorial0" + n + "(Clone)/OkBtn");
		}
		Assert.Equal(n, PlayerPrefs.GetInt("Tutorial"));
		Assert.Equal(new[] { "-" }, ExampleHost.PopUps());
	}

	[Fact]
	public void OkButtonsSetTheirStages()
	{
		Ok(3, 1);
		// the toy throws its first critter, a monster comes
		Assert.Single(EngineHost.LiveObjects, go => go.name == "Food(Clone)");
		Assert.True(GameSettingMng.bActMonstar);
		Assert.NotNull(GameObject.FindWithTag("Enemy"));
		Assert.Equal("0000000000", BuyButtons());

		Ok(5, 2);
		Assert.Equal("0100000000", BuyButtons());
		// Tutorial05 also scrolls the list to 0.2 and puts an arrow on Product02.
		Assert.Equal(0.2f, Get<UIScrollView>("ScrollView").dragAmountY);
		Find("sub02/TutorialArrow06(Clone)");

		Ok(7, 1);
		Find("Footer/TutorialArrow07(Clone)");

		Ok(8, 3);
		Assert.Equal("1111111111", BuyButtons());
		Assert.True(GameSettingMng.bActMonstar);
	}

	[Fact]
	public void BuyButtonsFollowTheStage()
	{
		// Stage 2 is not listed. Stages 1 and 5 each enable a single button, and only stage 8
		// enables all of them.
		var cases = new (int stage, string on)[] { (0, "0000000000"), (1, "1000000000"), (3, "0000000000"), (4, "0000000000"),
			(5, "0100000000"), (6, "0000000000"), (7, "0000000000"), (8, "1111111111") };
		foreach(var c in cases) {
			Start(AtStage(c.stage));
			Assert.Equal(c.on, BuyButtons());
		}
	}
}
