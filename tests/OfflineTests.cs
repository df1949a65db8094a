using System;
using System.IO;
using UnityEngine;
using Xunit;

public class OfflineTests : GameTest
{
	static string Away(double hours, int stock, ulong count = 0)
	{
		return AtStage(2) + "string ApplicationQuitTime=" + DateTime.Now.AddHours(-hours).Ticks + "\nint DefeatMonstarHave=" + stock
			+ "\nstring MonstarAtkNo=10\nstring GenerateMobNo=" + count + "\n";
	}

	[Fact]
	public void EachFullHourAwayCreditsAMonsterFromTheStock()
	{
		Start(Away(2.9, 5));
		Assert.Equal(12UL, GameSettingMng.uMonstarAtkNo);
		Assert.Equal(3, GameSettingMng.iDefeatMonstarHave);
		Assert.Contains("int DefeatMonstarHave=3", File.ReadAllLines(prefs));

		Start(Away(10, 1));
		Assert.Equal(11UL, GameSettingMng.uMonstarAtkNo);
		Assert.Equal(0, GameSettingMng.iDefeatMonstarHave);
		Assert.Contains("int DefeatMonstarHave=0", File.ReadAllLines(prefs));

		// clock set back: nothing, and the stock is gone
		Start(Away(-1, 5, 1000));
		Assert.Equal(10UL, GameSettingMng.uMonstarAtkNo);
		Assert.Equal(0, GameSettingMng.iDefeatMonstarHave);
		Assert.Equal(1000UL, GameSettingMng.uGenerateMobNo);
	}

	// Ten hits, each taking floor(count × rate)
	static ulong Hits(ulong count, float rate)
	{
		for(int i = 0; i < 10; i++) {
			count -= (ulong)Math.Floor(count * rate);
		}
		return count;
	}

	[Fact]
	public void CreditedMonstersHitTenTimesEach()
	{
		// The count gains what the hits take, at the rate of the level drawn
		Start(Away(1, 3, 100000));
		float[] rates = { GameSettingMng.fReducePerLv01, GameSettingMng.fReducePerLv02, GameSettingMng.fReducePerLv03,
			GameSettingMng.fReducePerLv04, GameSettingMng.fReducePerLv05 };
		Assert.Equal(200000 - Hits(100000, rates[GameSettingMng.iMonstarLv - 1]), GameSettingMng.uGenerateMobNo);
		Assert.Equal(GameSettingMng.uGenerateMobNo - 100000, GameSettingMng.uGenerateMobNoAll);

		// two: only the last level is known, the first is between the slowest and the fastest
		Start(Away(2, 3, 100000));
		float last = rates[GameSettingMng.iMonstarLv - 1];
		ulong slow = Hits(Hits(100000, rates[0]), last);
		ulong fast = Hits(Hits(100000, rates[4]), last);
		Assert.InRange(GameSettingMng.uGenerateMobNo, 200000 - slow, 200000 - fast);
	}
}
