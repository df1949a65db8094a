/*
 * Starts the game from fresh and staged saves and checks what launch opens. That covers the
 * opening story, Tutorial01 with its arrow, a one-time reward, and the shelves, locks and
 * background rebuilt from saved items.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FreshSaveOpensTheOpeningStory()
	{
		Start();

		Assert.Equal(new[] { "PopUpStoryOP" }, ExampleHost.PopUps());
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
	}

	[Fact]
	public void SavePastTheOpeningOpensTutorial01WithItsArrow()
	{
		Start(AtStage(0));

		Assert.Equal(new[] { "Tutorial01" }, ExampleHost.PopUps());
		Find("MainArea/TutorialArrow01(Clone)");
	}

	[Fact]
	public void ReviewRewardIsGivenOnce()
	{
		Start(AtStage(2) + "int ReviewFlg=1\nstring GenerateMobNo=1000\n");

		// A flag of 1 adds 300 to the count and is moved to 2. A relaunch from the prefs file then
		// gives no reward and no pop-up, and the count is back at the file's 1000.
		Assert.Equal(1300UL, GameSettingMng.uGenerateMobNo);
		Assert.Equal(new[] { "PopUpReviewComp" }, ExampleHost.PopUps());
		Assert.Equal(2, PlayerPrefs.GetInt("ReviewFlg"));

		ExampleHost.Start(prefs, 640, 1136);
		Assert.Equal(1000UL, GameSettingMng.uGenerateMobNo);
		Assert.Equal(new[] { "-" }, ExampleHost.PopUps());
	}

	[Fact]
	public void SaveSetsShelvesLocksAndBackground()
	{
		// Product03 holds one on its shelf; the best owned toy picks the background
		Start(AtStage(8) + "string ItemProductHave01=3\nstring ItemProductHave03=4\nint ItemProduct01=1\nint ItemProduct03=1\nint ItemExit01=2\nint ItemExit02=2\n");

		// Product01's three dolls sit at x -4, 75 and -88. Owning 01 and 03 removes their locks,
		// and owning Exit02 picks MainBg02.
		Assert.Equal(new float[] { -4, 75, -88 }, Goods("sub01/Product01", "Goods01(Clone)"));
		Assert.Single(Goods("sub03/Product03", "Goods03(Clone)"));
		Assert.Empty(Goods("sub02/Product02", "Goods02(Clone)"));
		Assert.Equal("3", Get<UILabel>("sub01/Product01/ShelfLabel").text);
		Assert.Null(ExampleHost.Find("sub01/Lock01"));
		Assert.Null(ExampleHost.Find("sub03/Lock03"));
		Find("sub02/Lock02");
		Find("MonsterArea/MainBg02(Clone)");
		Assert.Null(ExampleHost.Find("MainBg01(Clone)"));
		Assert.Null(ExampleHost.Find("MainBg00(Clone)"));
	}

	// x of the shelf's children of that name
	static List<float> Goods(string shelf, string name)
	{
		// Only direct children whose name matches exactly are listed, in child order.
		List<float> xs = new List<float>();
		Transform t = Find(shelf).transform;
		for(int i = 0; i < t.childCount; i++) {
			if(t.GetChild(i).gameObject.name == name) {
				xs.Add(t.GetChild(i).localPosition.x);
			}
		}
		return xs;
	}
}
