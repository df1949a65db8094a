/*
 * Drives the footer bonus button and the saved keys BonusRemainTime and PreBonusFlg. It checks
 * GameSettingMng's income multiplier and bonus flag, the header income label's colour and text,
 * and the boost effect, as a bonus of about 180 s runs out, is saved on pause and is resumed by
 * the next start on the same file.
 */
using System;
using UnityEngine;
using Xunit;

public class BonusTests : GameTest
{
	/// <summary>
	/// The bonus counts as showing while a BoostEffect clone lives under UI.
	/// </summary>
	static bool Effect() { return ExampleHost.Find("UI/BoostEffect(Clone)") != null; }

	[Fact]
	public void BonusButtonRaisesIncomeForThreeMinutes()
	{
		Start(AtStage(2) + "string AddSecoundMob=10\n");
		UILabel label = Get<UILabel>("Header/Label_NowMobAdd");
		Tap("Footer/Bonus");

		Assert.True(Effect());
		Assert.Equal(new Color32(255, 210, 24, 255), (Color32)label.color);
		ulong count = GameSettingMng.uGenerateMobNo;
		Wait(2);
		// With AddSecoundMob=10, a label of 15 means the bonus multiplies income by 1.5, so two
		// seconds add 2 × 15 = 30.
		Assert.Equal("15", label.text);
		Assert.Equal(count + 30, GameSettingMng.uGenerateMobNo);
		Assert.Contains("bonus=on(178s)", ExampleHost.Status());

		// 2 + 177.85 = 179.85 s is still inside the bonus, and 180.05 s is past it, with the
		// multiplier back to 1 and the label back to 10 in white.
		Wait(177.85f);
		Assert.True(GameSettingMng.bBonusFlg);
		Wait(0.2f);
		Assert.False(GameSettingMng.bBonusFlg);
		Assert.Equal(1, GameSettingMng.dAddBonus);
		Assert.Equal("10", label.text);
		Assert.Equal(new Color32(255, 255, 255, 255), (Color32)label.color);
		Assert.False(Effect());
	}

	[Fact]
	public void PauseSavesTheRemainingBonusAndTheNextStartResumesIt()
	{
		Start(AtStage(2));
		// A pause before any bonus is expected to write no BonusRemainTime.
		EngineHost.Pause();
		Assert.False(PlayerPrefs.HasKey("BonusRemainTime"));
		Tap("Footer/Bonus");
		Wait(100);
		EngineHost.Pause();
		// 100 s into the bonus leaves about 180 − 100 = 80 s, which the pause saves.
		Assert.Equal(80f, PlayerPrefs.GetFloat("BonusRemainTime"), 1);

		ExampleHost.Start(prefs, 640, 1136);
		Assert.True(Effect());
		Assert.Equal(1.5, GameSettingMng.dAddBonus);
		// The resumed 80 s must still run at 79.8 s and be over by 80.1 s, leaving 0 saved.
		Wait(79.8f);
		Assert.True(GameSettingMng.bBonusFlg);
		Wait(0.3f);
		Assert.False(GameSettingMng.bBonusFlg);
		Assert.False(Effect());
		Assert.Equal(0f, PlayerPrefs.GetFloat("BonusRemainTime"));
	}

	[Fact]
	public void MissedBonusFlagGivesAFullBonusOnce()
	{
		Start(AtStage(2) + "int PreBonusFlg=1\n");
		Assert.True(Effect());
		// The flag is cleared at start, so the full bonus it gives happens once.
		Assert.Equal(0, PlayerPrefs.GetInt("PreBonusFlg"));
		Wait(179.8f);
		Assert.True(GameSettingMng.bBonusFlg);
		Wait(0.3f);
		Assert.False(GameSettingMng.bBonusFlg);
	}

	[Fact]
	public void NextTimeButtonShowsThreeHoursAfterTheStart()
	{
		Start(AtStage(2));
		// Times are taken before and after the taps, so a minute that turns in between still
		// matches one of them.
		DateTime before = DateTime.Now.AddHours(3);
		Tap("Footer/Bonus");
		Tap("Footer/NextTimeBtn");
		DateTime after = DateTime.Now.AddHours(3);

		string text = Get<UILabel>("Header/NextTime").text;
		Assert.Contains(text, new[] { before.ToString("yyyy/MM/dd HH:mm"), after.ToString("yyyy/MM/dd HH:mm") });
	}
}
