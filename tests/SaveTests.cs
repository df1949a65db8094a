/*
 * Checks that a pause writes the game state to the prefs file and that a relaunch from that file
 * restores it. Also checks that the quit time is written only from tutorial stage 8.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	static object[] Saved()
	{
		// Both snapshots are compared element by element, so the fields must always be listed in
		// this same order.
		return new object[] { GameSettingMng.uGenerateMobNo, GameSettingMng.uGenerateMobNoAll, GameSettingMng.dAddSecoundMob,
			GameSettingMng.dItemProductHave01, GameSettingMng.uTapNoHis, GameSettingMng.uTapMobNoHis, GameSettingMng.uMonstarAtkNo,
			GameSettingMng.uMonstarDestroyNo, GameSettingMng.uEatedMobNo, GameSettingMng.iDefeatMonstarHave };
	}

	[Fact]
	public void PauseSavesAndStartRestores()
	{
		Start(AtStage(2) + "string GenerateMobNo=20\n");
		Tap("MainArea/Exit");
		Tap("sub01/Product01/BtnBuy");
		Wait(0.3f);
		Tap("PopUp(Clone)/BuyBtn");
		Wait(2);
		// the monsters' histories, as they would stand after a few
		GameSettingMng.uMonstarAtkNo = 4;
		GameSettingMng.uMonstarDestroyNo = 3;
		GameSettingMng.uEatedMobNo = 70;
		GameSettingMng.iDefeatMonstarHave = 2;
		object[] saved = Saved();

		// Pause writes the prefs, then Start relaunches from that file at 640×1136. Everything
		// checked afterwards therefore comes from the saved values.
		EngineHost.Pause();
		ExampleHost.Start(prefs, 640, 1136);

		Assert.Equal(saved, Saved());
		Assert.Equal(13UL, GameSettingMng.uGenerateMobNo);
		Assert.Equal(1d, GameSettingMng.dItemProductHave01);
		Find("sub01/Product01/Goods01(Clone)");
	}

	[Fact]
	public void QuitTimeIsSavedOnlyAfterTheTutorial()
	{
		Start(AtStage(7));
		EngineHost.Pause();
		Assert.DoesNotContain("ApplicationQuitTime", File.ReadAllText(prefs));

		Start(AtStage(8));
		long before = DateTime.Now.Ticks;
		EngineHost.Pause();
		long saved = long.Parse(PlayerPrefs.GetString("ApplicationQuitTime"));
		Assert.InRange(saved, before, DateTime.Now.Ticks);
		Assert.Contains("string ApplicationQuitTime=" + saved, File.ReadAllLines(prefs));
	}
}
