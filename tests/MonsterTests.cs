/*
 * Drives the game with timed waits and taps to check the monster. At stage 8 it appears 30 s in
 * and bites the count by floor(count × fReducePer), showing a damage label. It leaves on a
 * time-out or on a tap on Alice, and then shifts its eaten total, level and appearance time into
 * four-entry PlayerPrefs histories. Monster() is null while no object has the Enemy tag.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MonsterTests : GameTest
{
	static GameObject Monster()
	{
		return GameObject.FindWithTag("Enemy");
	}

	static UILabel Damage()
	{
		return Monster().transform.FindChild("DamageLabel").GetComponent<UILabel>();
	}

	[Fact]
	public void SpawnsAfterItsIntervalAndBitesFloorOfCountTimesRate()
	{
		Start(AtStage(8) + "string GenerateMobNo=1000000\n");
		Wait(29.9f);
		Assert.Null(Monster());
		Wait(0.2f);
		Assert.True(GameSettingMng.bActMonstar);
		Assert.NotNull(Monster());

		// the first bite comes at 37 s (5 s interval, then 2 s into the attack)
		Wait(6.5f);
		// The count is read at 36.6 s, just before the bite, so the expected bite works on the
		// same value. For example, a rate of 0.03 on 1,000,000 bites 30,000, leaves 970,000 and
		// labels the bite with WithComma.
		ulong count = GameSettingMng.uGenerateMobNo;
		ulong bite = (ulong)Math.Floor(count * (double)GameSettingMng.fReducePer);
		Wait(1);
		Assert.Equal(count - bite, GameSettingMng.uGenerateMobNo);
		Assert.Equal(bite, GameSettingMng.uEatedMobNo);
		Assert.Equal("-" + Label.WithComma(bite), Damage().text);
		Assert.True(Damage().gameObject.activeSelf);
	}

	[Fact]
	public void BeforeTheFirstEnemyTheBiteShowsMinus3AndTheMonsterStays()
	{
		Start(AtStage(3) + "string GenerateMobNo=1000\n");
		// At stage 3 the bite at 37 s only shows "-3". The count stays as it was read at 36.5 s,
		// and uEatedMobNo stays 0.
		Wait(36.5f);
		ulong count = GameSettingMng.uGenerateMobNo;
		Wait(1);
		Assert.Equal("-3", Damage().text);
		Assert.Equal(count, GameSettingMng.uGenerateMobNo);
		Assert.Equal(0UL, GameSettingMng.uEatedMobNo);

		// no time-out before stage 8
		Wait(30);
		Assert.True(GameSettingMng.bActMonstar);
		Assert.NotNull(Monster());
		Assert.Equal("", PlayerPrefs.GetString("ReduceTotalmob00"));
	}

	[Fact]
	public void TimeOutSavesItsTotalWithTheLetterRule()
	{
		// five bites of 1 to 5 % (the level is drawn): totals under 9 digits, of 9 digits, of 13 digits
		var cases = new (string count, int kept, string letter)[] { ("1000000", 9, "D"), ("3000000000", 1, "O"), ("30000000000000", 1, "C") };
		foreach(var c in cases) {
			Start(AtStage(8) + "string GenerateMobNo=" + c.count + "\n");
			Wait(60.1f);
			Assert.False(GameSettingMng.bActMonstar);
			Wait(1.5f);
			Assert.Null(Monster());
			string eaten = GameSettingMng.uEatedMobNo.ToString();
			Assert.Equal(eaten.Substring(0, Math.Min(c.kept, eaten.Length)) + c.letter, PlayerPrefs.GetString("ReduceTotalmob00"));
		}
	}

	[Fact]
	public void RemovalIsNotStartedTwice()
	{
		// a tap just before the time-out
		Start(AtStage(8) + "string GenerateMobNo=1000000\n");
		// This tap comes half a second before the time-out. A single GEKITAI entry with no
		// ReduceTotalmob01 shows that the time-out saved nothing more.
		Wait(59.5f);
		Tap("Alice");
		Wait(2);
		Assert.Null(Monster());
		Assert.Equal("GEKITAI", PlayerPrefs.GetString("ReduceTotalmob00"));
		Assert.False(PlayerPrefs.HasKey("ReduceTotalmob01"));

		// a second tap while it fades
		Start(AtStage(8));
		Wait(30.1f);
		Tap("Alice");
		Wait(0.5f);
		Tap("Alice");
		Assert.Equal(1UL, GameSettingMng.uMonstarDestroyNo);
	}

	// The four saved entries of a history (texts, or levels)
	static string[] Saved(string key)
	{
		return Array.ConvertAll(new[] { 0, 1, 2, 3 }, i => PlayerPrefs.GetString(key + i, PlayerPrefs.GetInt(key + i).ToString()));
	}

	[Fact]
	public void TapOnAliceSavesGekitaiAndHistoriesKeepFour()
	{
		string save = "";
		for(int i = 0; i < 4; i++) {
			save += "string ReduceTotalmob0" + i + "=" + i + "D\nint mobNo" + i + "=" + (i + 2) + "\nstring AppearTime0" + i + "=" + i + "\n";
		}
		Start(AtStage(8) + save);
		Wait(30.1f);
		Tap("Alice");
		Assert.False(GameSettingMng.bActMonstar);
		Assert.Equal(1UL, GameSettingMng.uMonstarDestroyNo);

		Wait(1.5f);
		Assert.Null(Monster());
		// The entries move down one place and entry 0 drops out. The new leaving is written at
		// index 3: GEKITAI for a tap, the drawn level, and a time that DateTime.FromBinary reads
		// back.
		Assert.Equal(new[] { "1D", "2D", "3D", "GEKITAI" }, Saved("ReduceTotalmob0"));
		Assert.Equal(new[] { "3", "4", "5", GameSettingMng.iMonstarLv.ToString() }, Saved("mobNo"));
		string[] times = Saved("AppearTime0");
		Assert.Equal(new[] { "1", "2", "3" }, times.Take(3));
		Assert.InRange(DateTime.FromBinary(long.Parse(times[3])), DateTime.Now.AddMinutes(-1), DateTime.Now);
	}
}
