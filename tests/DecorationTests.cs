/*
 * Starts on a save owning several shelf goods and watches background and shelf figures change on
 * their own timers. Run steps the engine one frame at a time and records each change of the idol's
 * sprite and each state of the ghost and the Goods03 and Goods05 figures in the two fields. Later
 * asserts then check the whole sequence seen over both runs. A second test plays a story to its
 * end and then a second story, checking that their fade-in and flash objects destroy themselves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DecorationTests : GameTest
{
	const string Bg = "MainBg05(Clone)/";
	/// <summary>
	/// Idol sprite names in the order they appeared; a name is added only when it differs from the
	/// last one.
	/// </summary>
	readonly List<string> idol = new List<string>();
	/// <summary>
	/// Each state text seen at least once, kept once whatever the order or repeats.
	/// </summary>
	readonly HashSet<string> seen = new HashSet<string>();

	// Runs frame by frame, noting the idol's frames and the figures' states
	void Run(float seconds)
	{
		// The 0.01 margin stops float sums of FrameDelta from adding one frame too many, as 5.9999
		// < 6 would.
		for(float t = 0; t < seconds - 0.01f; t += EngineHost.FrameDelta) {
			EngineHost.Step();
			string name = Get<UISprite>(Bg + "Idol").spriteName;
			if(idol.Count == 0 || idol[idol.Count - 1] != name) {
				idol.Add(name);
			}
			// Each text pairs a figure with flags, e.g. "up03 TrueFalse" when Up exists and Down
			// does not.
			seen.Add("ghost " + (ExampleHost.Find(Bg + "Ghost") != null));
			seen.Add("up03 " + (ExampleHost.Find("Goods03(Clone)/Up") != null) + (ExampleHost.Find("Goods03(Clone)/Down") != null));
			seen.Add("up05 " + (ExampleHost.Find("Goods05(Clone)/Up") != null) + Get<TweenRotation>("Goods05(Clone)/Kakashi").enabled);
		}
	}

	[Fact]
	public void BackgroundAndShelfFiguresChangeOnTheirTimers()
	{
		Start(AtStage(2) + "int ItemExit05=2\nstring ItemProductHave03=1\nstring ItemProductHave04=1\nstring ItemProductHave05=1\nstring ItemProductHave08=1\n");
		TweenPosition wing = Get<TweenPosition>(Bg + "Wing01");
		float wingX = wing.from.x;
		TweenPosition ghost = Get<TweenPosition>("Goods04(Clone)/Ghost01");
		Vector3 ghostTo = ghost.to;
		GameObject walker = Find(Bg + "WalkMan");
		Wait(0.1f);	// the figures start
		UISpriteAnimation[] eyes = { Get<UISpriteAnimation>(Bg + "Eye"), Get<UISpriteAnimation>(Bg + "Wink") };
		// Pausing both here means isPlaying after the run proves they were started again.
		Array.ForEach(eyes, e => e.Pause());

		Run(6);
		// they blink and wink again and again
		Assert.All(eyes, e => Assert.True(e.isPlaying));
		Array.ForEach(eyes, e => e.Pause());
		Assert.True(walker.GetComponent<TweenPosition>().enabled && walker.GetComponent<UISpriteAnimation>().enabled);
		Assert.InRange(walker.transform.localPosition.x, -250, 250);

		Run(7.5f);
		Assert.All(eyes, e => Assert.True(e.isPlaying));
		// Over 13.5 s the idol steps through six frames and comes back to the first.
		Assert.Equal(new[] { "bg08_idol1", "bg08_idol2", "bg08_idol3", "bg08_idol4", "bg08_idol5", "bg08_idol6", "bg08_idol1" }, idol.GetRange(0, 7));
		Assert.Equal(new[] { "ghost False", "ghost True", "up03 FalseTrue", "up03 TrueFalse", "up05 FalseFalse", "up05 FalseTrue", "up05 TrueFalse" }, new SortedSet<string>(seen));
		// the walker is back at its start, fading in again
		Assert.Equal(-300f, walker.transform.localPosition.x);
		Assert.False(walker.GetComponent<UISpriteAnimation>().enabled);
		Assert.True(walker.GetComponent<TweenAlpha>().enabled);
		// falling wing and cards restarted from new places
		Assert.NotEqual(wingX, wing.from.x);
		// The same x in from and to makes the wing fall straight down.
		Assert.Equal(wing.from.x, wing.to.x);
		Assert.True(wing.enabled);
		TweenPosition card = Get<TweenPosition>(Bg + "Trump01");
		Assert.InRange(card.from.x, 10, 20);
		Assert.NotEqual(15f, card.from.x);
		// A duration range rather than one value allows for a randomly chosen fall time.
		Assert.InRange(card.duration, 8, 10.2f);
		Assert.True(card.enabled);
		TweenPosition bgCard = Get<TweenPosition>(Bg + "TrumpBgFall");
		Assert.InRange(bgCard.from.x, -270, -185);
		Assert.NotEqual(-230f, bgCard.from.x);
		// a wanderer went on to a new place, one that does not move stays
		Assert.NotEqual(ghostTo.x, ghost.to.x);
		Assert.Equal(100f, Find("Goods08(Clone)/Still").transform.localPosition.x);
	}

	[Fact]
	public void StoryEndFadeAndFlashRemoveThemselves()
	{
		Start(AtStage(2));
		GamePlayMng gpMng = Get<GamePlayMng>("UI Root");
		gpMng.setStory("Product01");
		Wait(1.6f);
		for(int i = 0; i < 7; i++) {
			Wait(0.5f);
			Tap("PopUpStory01(Clone)/TapBtn");
		}
		// The fade exists 2.9 s after the last tap and is gone 0.2 s later.
		Wait(2.9f);
		Find("UI/FadeIn(Clone)");
		Wait(0.2f);
		Assert.Null(ExampleHost.Find("UI/FadeIn(Clone)"));

		// The second story runs on the same manager without a restart; its Flash lives for under
		// half a second.
		gpMng.setStory("Product08");
		Wait(1.6f);
		Find("PopUpStory08(Clone)/Flash");
		Wait(0.5f);
		Assert.Null(ExampleHost.Find("PopUpStory08(Clone)/Flash"));
	}
}
