/*
 * Checks a tap on the exit toy: its gain and counters, the critter and label it throws, and the
 * tutorial's fifteenth tap.
 */
using UnityEngine;
using Xunit;

public class TapTests : GameTest
{
	[Fact]
	public void TapOnTheToyCountsAndThrowsACritter()
	{
		Start(AtStage(8) + "int ItemExit01=2\nstring TapNoHis=7\n");
		ulong count = GameSettingMng.uGenerateMobNo;

		Tap("MainArea/Exit");

		// With ItemExit01 owned, a tap adds 2. TapNoHis goes from 7 to 8, and TapMobNoHis holds
		// the 2 gained.
		Assert.Equal(count + 2, GameSettingMng.uGenerateMobNo);
		Assert.Equal(8UL, GameSettingMng.uTapNoHis);
		Assert.Equal(2UL, GameSettingMng.uTapMobNoHis);
		Assert.Single(EngineHost.LiveObjects, go => go.name == "Food(Clone)" && go.tag == "TapMob");
		Assert.Equal("+2", Get<UILabel>("Exit/AddMobNo(Clone)").text);
		Wait(1.5f);
		Assert.Null(ExampleHost.Find("Exit/AddMobNo(Clone)"));
	}

	[Fact]
	public void FifteenthTutorialTapOpensTutorial02()
	{
		Start(AtStage(0));
		Tap("Tutorial01(Clone)/OkBtn");

		for(int i = 0; i < 14; i++) {
			Tap("MainArea/Exit");
		}
		// Fourteen taps keep stage 0. The fifteenth moves to stage 1, disables the toy's collider
		// and opens Tutorial02.
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
		Tap("MainArea/Exit");

		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.False(Get<BoxCollider>("MainArea/Exit").enabled);
		Assert.Equal(new[] { "Tutorial02" }, ExampleHost.PopUps());
	}
}
