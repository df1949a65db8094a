/*
 * Checks that the saved income per second is added once a second to both the current and the
 * all-time counts, is shown with thousands commas, and that a fraction carries over.
 */
using UnityEngine;
using Xunit;

public class IncomeTests : GameTest
{
	[Fact]
	public void IncomeIsAddedEachSecondAndShownWithCommas()
	{
		Start(AtStage(2) + "string AddSecoundMob=1234567\nstring GenerateMobNo=5\nstring GenerateMobNoAll=9\n");
		Assert.Equal("1,234,567", Get<UILabel>("Header/Label_NowMobAdd").text);
		Wait(0.9f);
		Assert.Equal(5UL, GameSettingMng.uGenerateMobNo);
		// After 0.9 s nothing is added, and by 3.1 s three whole seconds have been added.
		Wait(2.2f);
		Assert.Equal(5UL + 3 * 1234567, GameSettingMng.uGenerateMobNo);
		Assert.Equal(9UL + 3 * 1234567, GameSettingMng.uGenerateMobNoAll);

		// a fraction is carried to the next second
		Start(AtStage(2) + "string AddSecoundMob=0.5\n");
		Assert.Equal("0", Get<UILabel>("Header/Label_NowMobAdd").text);
		// At 0.5 a second, one second adds 0 and two seconds add 1.
		Wait(1.1f);
		Assert.Equal(0UL, GameSettingMng.uGenerateMobNo);
		Wait(1);
		Assert.Equal(1UL, GameSettingMng.uGenerateMobNo);
	}
}
