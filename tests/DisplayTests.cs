/*
 * Checks the header count's digit sprites and their spacing, the layout prefab chosen by the
 * screen's width and height, and that the scroll-top button puts both drag amounts back to zero.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DisplayTests : GameTest
{
	// The header count's sprites, right to left, and their x
	static List<string> Digits(List<float> xs = null)
	{
		List<string> names = new List<string>();
		Transform t = Find("Header/MobNo").transform;
		for(int i = 0; i < t.childCount; i++) {
			names.Add(t.GetChild(i).GetComponent<UISprite>().spriteName);
			xs?.Add(t.GetChild(i).localPosition.x);
		}
		return names;
	}

	[Fact]
	public void CountShowsItsDigitsAndDropsTheExtraOnes()
	{
		Start(AtStage(2) + "string GenerateMobNo=1000\n");
		List<float> xs = new List<float>();
		// 1000 reads right to left as 0, 0, 0, a comma sprite and 1, each child 25 units left of
		// the one before.
		Assert.Equal(new[] { "number0", "number0", "number0", "numbersmallkanma", "number1" }, Digits(xs));
		Assert.Equal(new float[] { 0, -25, -50, -75, -100 }, xs);

		Tap("sub01/Product01/BtnBuy");
		Wait(0.2f);
		Tap("PopUp(Clone)/BuyBtn");
		// Buying Product01 leaves 990, three digits with no comma, so the two extra children from
		// 1000 must be gone.
		Assert.Equal(new[] { "number0", "number9", "number9" }, Digits());
	}

	[Fact]
	public void LayoutFollowsTheScreenDirection()
	{
		Start(AtStage(2));
		Assert.Equal(MyNgui.Scalable.enumDirection.Vertical, MyNgui.Scalable.E_Direction);
		Find("UI/InstantiateVertical(Clone)");
		Assert.Null(ExampleHost.Find("InstantiateHorizontal(Clone)"));

		// Swapping to 1136 by 640 makes the screen wider than tall, hence horizontal.
		Start(AtStage(2), 1136, 640);
		Assert.Equal(MyNgui.Scalable.enumDirection.Horizontal, MyNgui.Scalable.E_Direction);
		Find("UI/InstantiateHorizontal(Clone)/Left");
		Find("UI/InstantiateHorizontal(Clone)/Right");
		Assert.Null(ExampleHost.Find("InstantiateVertical(Clone)"));
	}

	[Fact]
	public void ScrollTopButtonResetsTheScroll()
	{
		Start(AtStage(8));
		UIScrollView sv = Get<UIScrollView>("ScrollArea/ScrollView");
		sv.SetDragAmount(0.5f, 0.7f, false);	// as a drag leaves it
		Tap("Footer/ScrollTop");

		Assert.Equal(0f, sv.dragAmountX);
		Assert.Equal(0f, sv.dragAmountY);
	}
}
