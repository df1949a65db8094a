/*
 * Counts live Food(Clone) objects by tag to follow critter spawning: none at stage 2, and from
 * stage 3 one at once and then one per interval up to the display cap, with a TapMob one after
 * that. The cap and the interval are checked for a range of saved incomes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CritterTests : GameTest
{
	static GameObject[] Critters(string tag)
	{
		// Untagged objects are the ordinary critters; those tagged TapMob are counted apart.
		return EngineHost.LiveObjects.Where(go => go.name == "Food(Clone)" && go.tag == tag).ToArray();
	}

	[Fact]
	public void CrittersSpawnFromStage3UpToTheCap()
	{
		Start(AtStage(2));
		Wait(4);
		Assert.Empty(Critters("Untagged"));

		// income 0: one every 3 s from the start, cap 5
		Start(AtStage(3));
		// Spawns at 0, 3, 6, 9 and 12 s give 5 by 12.5 s, the cap, so later spawns stop.
		Assert.Single(Critters("Untagged"));
		Wait(12.5f);
		Assert.Equal(5, Critters("Untagged").Length);
		Assert.Equal(5, GameSettingMng.iDisplayMobNo);
		Assert.Empty(Critters("TapMob"));

		Wait(3);
		Assert.Single(Critters("TapMob"));
		Wait(1.6f);
		Assert.Empty(Critters("TapMob"));
		Assert.Equal(5, Critters("Untagged").Length);
		Assert.Equal(5, GameSettingMng.iDisplayMobNo);
	}

	[Fact]
	public void IncomeSetsTheDisplayCap()
	{
		// Each income sits just below or on a threshold, as 2.59 and 2.6 give caps 5 and 7.
		var cases = new (string income, int cap)[] {
			("2.59", 5), ("2.6", 7), ("29.9", 7), ("30", 9), ("300", 11), ("770", 13), ("6800", 15),
			("41480", 17), ("401500", 19), ("3401000", 21), ("6401999", 21), ("6402000", 23) };
		foreach(var c in cases) {
			Start(AtStage(2) + "string AddSecoundMob=" + c.income + "\n");
			Assert.Equal(c.cap, GameSettingMng.iDisplayMaxMobNo);
		}
	}

	[Fact]
	public void IncomeSetsTheSpawnInterval()
	{
		var cases = new (string income, float interval)[] {
			("49", 3f), ("50", 2.8f), ("100", 2.6f), ("200", 2.3f), ("500", 2f), ("1000", 1.7f), ("5000", 1.3f),
			("10000", 1f), ("20000", 0.8f), ("30000", 0.6f), ("50000", 0.3f), ("100000", 0.2f) };
		foreach(var c in cases) {
			Start(AtStage(8) + "string AddSecoundMob=" + c.income + "\n");
			Assert.Equal(c.interval, GameSettingMng.fGenerateMobInterval);
			// Waiting 2.5 intervals covers spawns at 0, 1 and 2 intervals, hence three critters.
			Wait(c.interval * 2.5f);
			Assert.Equal(3, Critters("Untagged").Length);
		}
	}
}
