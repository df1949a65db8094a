/*
 * Opens shop items through their pop-ups and checks what a purchase changes: the count, the owned
 * values in PlayerPrefs, the dolls on Product01's shelf, the labels, the exit toy and its
 * background, and the one story. Purchases refused for a short count, too few taps or an owned
 * exit change nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	// Opens the item's pop-up by its button (it comes 0.2 s later)
	static void Open(string button)
	{
		Tap(button);
		Wait(0.3f);
	}

	static string Text(string label)
	{
		return Get<UILabel>("PopUp(Clone)/" + label).text;
	}

	// x of the dolls on Product01's shelf
	static float[] Dolls()
	{
		return EngineHost.LiveObjects.Where(go => ExampleHost.PathOf(go).EndsWith("Product01/Goods01(Clone)"))
			.Select(go => go.transform.localPosition.x).ToArray();
	}

	[Fact]
	public void BuyingAProductPlacesItAndTellsTheStoryOnce()
	{
		Start(AtStage(8) + "string GenerateMobNo=1000\n");
		Open("sub01/Product01/BtnBuy");
		ulong count = GameSettingMng.uGenerateMobNo;
		Tap("PopUp(Clone)/BuyBtn");

		// The first Product01 costs 10 here. It sets ItemProduct01 to 1, adds 1 to dAddSecoundMob
		// and places its doll at x -4.
		Assert.Equal(count - 10, GameSettingMng.uGenerateMobNo);
		Assert.Equal(1d, GameSettingMng.dItemProductHave01);
		Assert.Equal(1d, GameSettingMng.dAddSecoundMob);
		Assert.Equal(1, PlayerPrefs.GetInt("ItemProduct01"));
		Assert.Equal(new float[] { -4 }, Dolls());
		Assert.Equal("1", Get<UILabel>("sub01/Product01/ShelfLabel").text);
		Assert.Equal("1", Get<UILabel>("Header/Label_NowMobAdd").text);
		Assert.Equal("1", Text("HaveLabel"));
		Find("UI/FadeIn(Clone)");
		// For 1.4 s the fade runs with only the shop pop-up. By 1.6 s the Product01 story pop-up
		// has been added.
		Wait(1.4f);
		Assert.Equal(new[] { "PopUp" }, ExampleHost.PopUps());
		Wait(0.2f);
		Assert.Equal(new[] { "PopUp", "PopUpStory01" }, ExampleHost.PopUps());

		Tap("PopUp(Clone)/BuyBtn");
		// The second doll goes to x 75. There is no fade, and 1.6 s later there is still only one
		// PopUpStory01 object.
		Assert.Equal(new float[] { -4, 75 }, Dolls());
		Assert.Equal("2", Get<UILabel>("sub01/Product01/ShelfLabel").text);
		Assert.Equal("2", Get<UILabel>("Header/Label_NowMobAdd").text);
		Assert.Null(ExampleHost.Find("UI/FadeIn(Clone)"));
		Wait(1.6f);
		Assert.Single(EngineHost.LiveObjects, go => go.name == "PopUpStory01(Clone)");
	}

	[Fact]
	public void TenthProduct01FillsTheTenthSlot()
	{
		Start(AtStage(8) + "string ItemProductHave01=9\nint ItemProduct01=1\nstring GenerateMobNo=100\n");
		Assert.Equal(9, Dolls().Length);
		Open("sub01/Product01/BtnBuy");
		Tap("PopUp(Clone)/BuyBtn");
		Assert.Equal(10, Dolls().Length);
		Assert.Contains(421f, Dolls());
	}

	[Fact]
	public void GettingAnExitChangesTheToyAndTheBackground()
	{
		// A TapNoHis of 300 meets Exit02's opening count, and 2 is the owned value for an exit.
		Start(AtStage(8) + "string TapNoHis=300\nint ItemExit01=2\n");
		Find("MonsterArea/MainBg01(Clone)");
		Open("Footer/Exit02");
		Tap("PopUp(Clone)/BuyBtn");

		Assert.Equal(2, PlayerPrefs.GetInt("ItemExit02"));
		// Exit02 raises the gain per tap to 5, switches the toy sprite, and swaps the MainBg01
		// background for MainBg02.
		Assert.Equal(5UL, GameSettingMng.uAddTapMob);
		Assert.Equal("exit02", Get<UISprite>("MainArea/Exit").spriteName);
		Find("MonsterArea/MainBg02(Clone)");
		Assert.Null(ExampleHost.Find("MainBg01(Clone)"));
		Assert.Equal("入手済み", Text("HaveLabel"));
	}

	[Fact]
	public void ShortCountsLowTapsAndOwnedExitsAreRefused()
	{
		// Each setup misses by a little: a count of 8 against a price of 10, a TapNoHis of 299
		// against Exit02's 300, and Exit01 already owned. Each refusal shows its own message and
		// changes nothing.
		Start(AtStage(8) + "string GenerateMobNo=8\nstring TapNoHis=299\nint ItemExit01=2\n");
		ulong count = GameSettingMng.uGenerateMobNo;
		Open("sub01/Product01/BtnBuy");
		Tap("PopUp(Clone)/BuyBtn");
		Assert.Equal("ダビング数が足りません", Text("MessageLabel"));
		Assert.Equal(count, GameSettingMng.uGenerateMobNo);
		Assert.Equal(0d, GameSettingMng.dItemProductHave01);
		Assert.Empty(Dolls());

		Open("Footer/Exit02");
		Tap("PopUp(Clone)/BuyBtn");
		Assert.Equal("まだ開放されていません", Text("MessageLabel"));
		Assert.Equal(0, PlayerPrefs.GetInt("ItemExit02"));
		Assert.Equal("exit01", Get<UISprite>("MainArea/Exit").spriteName);

		Open("Footer/Exit01");
		Tap("PopUp(Clone)/BuyBtn");
		Assert.Equal("入手済みです", Text("MessageLabel"));
	}

	[Fact]
	public void CloseButtonClearsTheShopFlag()
	{
		Start(AtStage(8));
		Open("sub02/Product02/BtnBuy");
		Assert.True(GameStatusMng.bShopActiveFlg);
		Tap("PopUp(Clone)/CloseBtn");
		Assert.False(GameStatusMng.bShopActiveFlg);
		Assert.Equal(new[] { "-" }, ExampleHost.PopUps());
	}

	[Fact]
	public void NewExitIconShowsFromItsTapCountUntilSeenInTheShop()
	{
		// These are the tap counts at which Exit01 to Exit05 open. Each round starts two taps
		// short and owns the exit before it, with ItemExit00 for the first.
		ulong[] open = { 30, 300, 1000, 3000, 10000 };
		for(int lv = 0; lv < 5; lv++) {
			string nn = "0" + (lv + 1);
			Start(AtStage(8) + "int ItemExit0" + lv + "=2\nstring TapNoHis=" + (open[lv] - 2) + "\n");
			// One tap short (299 for Exit02) there is no icon or flag yet. The next tap reaches
			// the count, shows the icon and saves Exit0nNewIcon=1, and the icon stays after
			// further taps.
			Tap("MainArea/Exit");
			Assert.Null(ExampleHost.Find("Footer/NewItemIcon"));
			Assert.Equal(0, PlayerPrefs.GetInt("Exit" + nn + "NewIcon"));
			Tap("MainArea/Exit");
			Find("Footer/NewItemIcon");
			Assert.Equal(1, PlayerPrefs.GetInt("Exit" + nn + "NewIcon"));
			Tap("MainArea/Exit");
			Find("Footer/NewItemIcon");

			// Opening and closing that exit's pop-up saves ExitShop0nNewIcon=1, so the next tap
			// hides the icon.
			Open("Footer/Exit" + nn);
			Tap("PopUp(Clone)/CloseBtn");
			Assert.Equal(1, PlayerPrefs.GetInt("ExitShop" + nn + "NewIcon"));
			Tap("MainArea/Exit");
			Assert.Null(ExampleHost.Find("Footer/NewItemIcon"));
		}
	}
}
