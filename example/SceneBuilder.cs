/*
 * Builds the game's whole object graph in code. BuildPrefabs runs first: it creates parentless
 * prefab objects, registers most of them with EngineHost under their object names, and keeps the
 * rest in the static fields. Build then makes the scene tree under a "Scene" root and wires
 * scripts' fields to those objects and prefabs. The helpers at the end set what an Inspector would
 * set, and some of them write non-public fields through reflection. Nothing is loaded here: the
 * caller hands the returned root to EngineHost.LoadScene, and each Build call overwrites the
 * static fields and calls RegisterPrefab again with the same names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using MyLibrary;

/// <summary>
/// Builds in code what the Unity project kept in its scene and prefabs: every prefab the scripts
/// load by name (registered) or hold in fields, and the scene tree under one root, not yet loaded.
/// Art and sound are blank placeholders: sprite and clip names only.
/// </summary>
public static class SceneBuilder
{
	// Prefabs held in fields (the others are registered by name)
	public static GameObject Food, AddMobNo, TapParticle;
	/// <summary>
	/// Element i of each array is the prefab for level i + 1; Build gives both arrays to
	/// GamePlayMng as its level lists.
	/// </summary>
	public static GameObject[] Monsters, Goods;

	public static GameObject Build()
	{
		// Must come first: Exit below takes Food, AddMobNo and TapParticle, and gpMng takes Goods
		// and Monsters, all from the static fields this call fills.
		BuildPrefabs();

		GameObject root = Obj("Scene", null);
		// Order matters: GamePlayMng.Awake reads AdsManager.instance, so ads and sound come first
		Obj("AdsManager", root).AddComponent<AdsManager>();
		BuildSound(Obj("SoundManager", root));

		// ExampleHost.BonusRemain looks this object up by the name "UI Root", so the name must
		// stay as it is.
		GameObject uiRoot = Obj("UI Root", root);
		uiRoot.tag = "Manager";
		GamePlayMng gpMng = uiRoot.AddComponent<GamePlayMng>();
		uiRoot.AddComponent<GameStatusMng>();
		GameDataMng gdMng = uiRoot.AddComponent<GameDataMng>();
		uiRoot.AddComponent<MyNgui.Scalable>();
		Sample sample = uiRoot.AddComponent<Sample>();

		// UI: header, footer; pop-ups are hung here by the scripts
		GameObject ui = Obj("UI", uiRoot);
		// Sample receives the same "UI" object that holds the header and footer.
		sample.goUI = ui;
		// Positions are local, so the header's children sit relative to y = 500 and the footer's
		// relative to y = -500.
		GameObject header = Obj("Header", ui, 0, 500);
		GameObject nowAdd = Obj("Label_NowMobAdd", header, -200, 0);
		Text(nowAdd, "0");
		// Tw has already set from and to to one for a scale tween, so only to is changed here; the
		// pulse stays off until a script enables it.
		Tw<TweenScale>(nowAdd, UITweener.Style.PingPong, 0.5f, false).to = new Vector3(1.2f, 1.2f, 1f);
		nowAdd.AddComponent<Label>().strItemName = "";
		GameObject mobNo = Obj("MobNo", header, 200, 0);
		// Digits are drawn as sprites named "number" plus a digit, 24 apart; the single Num child
		// starts at "number0", and GameDataMng drives it through nsGenerateMobNo.
		NumbersSprite ns = mobNo.AddComponent<NumbersSprite>();
		ns.padding = 24f;
		ns.spriteNamePrefix = "number";
		SpriteObj("Num", mobNo, "number0");
		gdMng.nsGenerateMobNo = ns;
		Text(Obj("NextTime", header, 0, -40), "");
		gpMng.goActMonstarIcon = SpriteObj("MonsterIcon", header, "icon_monster", -280, -40);

		// ScrollArea/ScrollView/DruggableGame/DruggableObj: the rooms
		GameObject scrollArea = Obj("ScrollArea", uiRoot);
		GameObject scrollView = Obj("ScrollView", scrollArea);
		// The scroll view's panel and scroll scripts sit on the same object that the ScrollTop
		// button targets with "resetScroll".
		scrollView.AddComponent<UIPanel>();
		scrollView.AddComponent<UIScrollView>();
		scrollView.AddComponent<ScrollReset>();
		GameObject druggableGame = Obj("DruggableGame", scrollView);
		druggableGame.AddComponent<GameShop>();
		GameObject druggableObj = Obj("DruggableObj", druggableGame);

		// MainArea: the toy, its critters, the monsters and the background figures
		GameObject mainArea = Obj("MainArea", druggableObj, 0, 200);
		SpriteObj("Room", mainArea, "bg_main");
		GameObject mobArea = Obj("MobArea", mainArea);
		gpMng.goParrentMonstarObj = Obj("MonsterArea", mainArea);
		// Local y 250 inside MainArea at y 200 puts the toy at y 450 relative to DruggableObj.
		GameObject exit = SpriteObj("Exit", mainArea, "exit00", 0, 250);
		Tw<TweenScale>(exit, UITweener.Style.PingPong, 0.05f, false).to = new Vector3(1.2f, 1.2f, 1f);
		Tw<TweenPosition>(exit, UITweener.Style.Once, 1f, false);
		Tw<TweenAlpha>(exit, UITweener.Style.Once, 1f, false);
		// The target is the toy itself, so a tap sends "throwMob" to its own components. All three
		// tweens above start off.
		Button(exit, "throwMob", exit);
		Exit exitCmp = exit.AddComponent<Exit>();
		exitCmp.goMob = Food;
		exitCmp.goParrentObj = mobArea;
		exitCmp.goAddMobNo = AddMobNo;
		exitCmp.goUIRoot = uiRoot;
		exitCmp.goParticle = TapParticle;

		// SubArea/subNN: a shelf (ProductNN with BtnBuy and its label) and a lock each
		GameObject subArea = Obj("SubArea", druggableObj, 0, -300);
		// Both arrays hold ten slots, and the loop fills slot i - 1 for shelf i.
		gpMng.goParrentProductObjs = new GameObject[10];
		gpMng.goBgLock = new GameObject[10];
		gpMng.goLvProducts = Goods;
		gpMng.goLvMonstars = Monsters;
		for(int i = 1; i <= 10; i++) {
			// Two-digit name suffix: i = 3 gives "03", so the objects become sub03, Shelf sprite
			// "shelf03" and Product03.
			string nn = i.ToString("00");
			// Shelves step down by 250: i = 1 sits at 0 and i = 10 at -2250, relative to SubArea
			// at y -300.
			GameObject sub = Obj("sub" + nn, subArea, 0, -250 * (i - 1));
			SpriteObj("Shelf", sub, "shelf" + nn);
			GameObject shelf = Obj("Product" + nn, sub);
			GameObject buy = SpriteObj("BtnBuy", shelf, "btn_buy", 250, -80);
			// The buy button sends "popupItem" with its product name to DruggableGame, the object
			// that carries GameShop.
			Button(buy, "popupItem", druggableGame, "Product" + nn);
			GameObject shelfLabel = Obj("ShelfLabel", shelf, 250, -120);
			Text(shelfLabel, "0");
			shelfLabel.AddComponent<Label>().strItemName = "Product" + nn;
			gpMng.goParrentProductObjs[i - 1] = shelf;
			// Depth 100 draws the lock over the shelf sprites, which use depth 0.
			GameObject lck = SpriteObj("Lock" + nn, sub, "lock", 0, 0, 100);
			lck.AddComponent<BgLock>();
			gpMng.goBgLock[i - 1] = lck;
		}

		// Footer: the toys' shop, bonus, next bonus time, review, other apps, ads
		GameObject footer = Obj("Footer", ui, 0, -500);
		footer.tag = "Footer";
		for(int i = 1; i <= 5; i++) {
			string nn = i.ToString("00");
			// x = -300 + 100 * i places the five buttons at -200, -100, 0, 100 and 200.
			Button(SpriteObj("Exit" + nn, footer, "btn_exit" + nn, -300 + 100 * i, 0), "popupItem", druggableGame, "Exit" + nn);
		}
		gpMng.goActNewItemIcon = SpriteObj("NewItemIcon", footer, "icon_new", -160, 40);
		gpMng.goActNewItemIconPro = SpriteObj("NewItemIconPro", footer, "icon_new", 160, 40);
		// A null target makes Button address the Manager instead of a specific object.
		Button(SpriteObj("Bonus", footer, "btn_bonus", -250, 80), "bonusTimeStart", null);
		Button(SpriteObj("NextTimeBtn", footer, "btn_nexttime", -150, 80), "nextBonusTimeDisplay", null);
		Button(SpriteObj("Review", footer, "btn_review", -50, 80), "callAppURL", null, "Review");
		Button(SpriteObj("ScrollTop", footer, "btn_top", 250, 80), "resetScroll", scrollView);
		// other apps: shown at Start unless the ads are in pending mode
		GameObject apps = Obj("Apps", footer, 0, -60);
		// The app buttons start inactive; iOSOnOff receives this object in its objArry.
		apps.SetActive(false);
		string[] appNames = { "YokaiYashiki", "JapanDoll", "WaraDoll", "OnryoShrine", "GhostHospital" };
		for(int i = 0; i < appNames.Length; i++) {
			// Buttons sit at x = -200 + 100 * i, and each sends "callAppURL" to the Manager with
			// its own name as the argument.
			Button(SpriteObj(appNames[i], apps, "app_" + appNames[i], -200 + 100 * i, 0), "callAppURL", null, appNames[i]);
		}
		footer.AddComponent<iOSOnOff>().objArry = new GameObject[] { apps };
		GameObject support = Obj("Support", footer, 200, -60);
		// The label text is markup that URL_Label reads; the collider added next lets the label be
		// tapped without a BtnMng.
		Text(support, "[url=https://example.com/support]Support[/url]");
		Collider(support);
		support.AddComponent<URL_Label>();
		gpMng.goWallAd = SpriteObj("WallAd", footer, "wallad", 0, 160);
		// WallAd starts hidden while WallAd2 is left active; both are reachable through
		// GamePlayMng's fields.
		gpMng.goWallAd.SetActive(false);
		gpMng.goWallAd2 = SpriteObj("WallAd2", footer, "wallad2", 0, 160);
		return root;
	}

	/* ================ prefabs ================ */

	static void BuildPrefabs()
	{
		// Critter thrown by the toy: wanders on its tween's end, dies on its fade's end
		Food = SpriteObj("Food", null, "food_a_1");
		// The food sprite cycles frames named "food_a_" at 6 frames per second.
		Anim(Food, "food_a_", 6);
		// The position tween runs from the start, and its end calls "foodMove" (wired below).
		TweenPosition twp = Tw<TweenPosition>(Food, UITweener.Style.Once, 1f, true);
		TweenScale tws = Tw<TweenScale>(Food, UITweener.Style.PingPong, 0.05f, false);
		tws.to = new Vector3(1.2f, 1.2f, 1f);
		// The fade starts at once and takes 1.5 s from 1 to 0; "destryObj" is wired to its end.
		TweenAlpha twa = Tw<TweenAlpha>(Food, UITweener.Style.Once, 1.5f, true);
		twa.from = 1f; twa.to = 0f;
		Food food = Food.AddComponent<Food>();
		// The wander box is x -265..265 and y 0..150, written into the script's private fields.
		Bounds(food, -265, 265, 0, 150);
		OnEnd(twp, food, "foodMove");
		OnEnd(twa, food, "destryObj");

		// "+N" over the toy
		AddMobNo = Obj("AddMobNo", null);
		Text(AddMobNo, "+1");
		// The label rises from y 80 to 140 over 1 s while it fades out over 1.5 s.
		TweenPosition twpAdd = Tw<TweenPosition>(AddMobNo, UITweener.Style.Once, 1f, true);
		twpAdd.from = new Vector3(0, 80, 0); twpAdd.to = new Vector3(0, 140, 0);
		TweenAlpha twaAdd = Tw<TweenAlpha>(AddMobNo, UITweener.Style.Once, 1.5f, true);
		twaAdd.from = 1f; twaAdd.to = 0f;

		// The tap particle loops and is active, unlike the monster particles, which start
		// inactive.
		TapParticle = Particle("TapParticle", null, true, true);

		// At least five levels. If iMonstarMaxLv were 8, this would build Monster01..Monster08.
		// The value is read at build time, after ExampleHost.Start has reset the statics.
		Monsters = new GameObject[Math.Max(5, GameSettingMng.iMonstarMaxLv)];
		for(int i = 0; i < Monsters.Length; i++) {
			Monsters[i] = BuildMonster(i + 1);
		}
		// Ten goods match the ten shelves and the ten slots of goParrentProductObjs.
		Goods = new GameObject[10];
		for(int i = 0; i < 10; i++) {
			Goods[i] = BuildGoods(i + 1);
		}

		// Stories: the opening and one per product
		Register(BuildStory<PopUpStoryOP>("PopUpStoryOP"));
		Register(BuildStory<PopUpStory01>("PopUpStory01"));
		Register(BuildStory<PopUpStory02>("PopUpStory02"));
		Register(BuildStory<PopUpStory03>("PopUpStory03"));
		Register(BuildStory<PopUpStory04>("PopUpStory04"));
		Register(BuildStory<PopUpStory05>("PopUpStory05"));
		Register(BuildStory<PopUpStory06>("PopUpStory06"));
		Register(BuildStory<PopUpStory07>("PopUpStory07"));
		// Story 08 gets its Flash child before Register, so the registered prefab already contains
		// it.
		GameObject story08 = BuildStory<PopUpStory08>("PopUpStory08");
		GameObject flash = SpriteObj("Flash", story08, "flash", 0, 0, 50);
		// The flash starts on and fades from 1 to 0 in 0.5 s.
		TweenAlpha twaFlash = Tw<TweenAlpha>(flash, UITweener.Style.Once, 0.5f, true);
		twaFlash.from = 1f; twaFlash.to = 0f;
		flash.AddComponent<Flash>();
		Register(story08);
		Register(BuildStory<PopUpStory09>("PopUpStory09"));
		Register(BuildStory<PopUpStory10>("PopUpStory10"));

		// Fades
		GameObject fadeIn = SpriteObj("FadeIn", null, "fade_white", 0, 0, 100);
		// The white fade starts on and goes from 0 to 1 over 1.5 s, at depth 100 over most
		// pop-ups.
		TweenAlpha twaFade = Tw<TweenAlpha>(fadeIn, UITweener.Style.Once, 1.5f, true);
		twaFade.from = 0f; twaFade.to = 1f;
		fadeIn.AddComponent<FadeInOut>();
		Register(fadeIn);
		GameObject black = SpriteObj("BlackFadeInOut", null, "fade_black", 0, 0, 100);
		// The black fade ping-pongs between 0 and 1 with a period based on 1 s and is registered
		// without a script.
		TweenAlpha twaBlack = Tw<TweenAlpha>(black, UITweener.Style.PingPong, 1f, true);
		twaBlack.from = 0f; twaBlack.to = 1f;
		Register(black);

		// Shop pop-up (ItemPopUp finds its children by name)
		GameObject popUp = SpriteObj("PopUp", null, "popup_bg", 0, 0, 60);
		foreach(string label in new string[] { "NameLabel", "PriceLabel", "HaveLabel", "MessageLabel" }) {
			Text(Obj(label, popUp), "");
		}
		// Both buttons target the pop-up itself, so "buyItem" and "closePopUp" go to its
		// ItemPopUp.
		Button(SpriteObj("BuyBtn", popUp, "btn_buy", -100, -150), "buyItem", popUp);
		Button(SpriteObj("CloseBtn", popUp, "btn_close", 100, -150), "closePopUp", popUp);
		popUp.AddComponent<ItemPopUp>();
		Register(popUp);

		// Review reward
		GameObject review = SpriteObj("PopUpReviewComp", null, "popup_review", 0, 0, 60);
		SpriteObj("Illust", review, "review_comp");
		Button(SpriteObj("CloseBtn", review, "btn_close", 0, -150), "closePopUpReview", review);
		review.AddComponent<ReviewPopUp>();
		Register(review);

		// Tutorial pop-ups: OK closes with "tutoN"; 05 and 08 first turn their pages (tapOk)
		foreach(int n in new int[] { 1, 2, 3, 4, 5, 7, 8 }) {
			string nn = n.ToString("00");
			GameObject tuto = SpriteObj("Tutorial" + nn, null, "tutorial_bg", 0, 0, 70);
			SpriteObj("Illust", tuto, "Tutorial_" + nn);
			GameObject ok = SpriteObj("OkBtn", tuto, "btn_ok", 0, -200);
			if(n == 5) {
				tuto.AddComponent<Tutorial05>();
				Button(ok, "tapOk", tuto);
			} else if(n == 8) {
				tuto.AddComponent<Tutorial08>();
				Button(ok, "tapOk", tuto);
			} else {
				Button(ok, "closeTutoPopUp", null, "tuto" + n);
			}
			Register(tuto);
		}
		foreach(string n in new string[] { "01", "02_1", "04", "06", "07" }) {
			// The names start with "TutorialArrow", which ExampleHost.PopUps leaves out of its
			// list of open pop-ups.
			GameObject arrow = SpriteObj("TutorialArrow" + n, null, "arrow", 0, 0, 80);
			TweenPosition twpArrow = Tw<TweenPosition>(arrow, UITweener.Style.PingPong, 0.5f, true);
			// Each arrow bobs between y 60 and y 80 with a period based on 0.5 s.
			twpArrow.from = new Vector3(0, 60, 0); twpArrow.to = new Vector3(0, 80, 0);
			Register(arrow);
		}

		// Bonus effect
		GameObject boost = SpriteObj("BoostEffect", null, "boost_1", 0, 0, 90);
		// The boost effect cycles "boost_" frames at 10 frames per second.
		Anim(boost, "boost_", 10);
		Register(boost);

		// Six backgrounds are built, MainBg00 to MainBg05, with one more decoration at each step.
		for(int i = 0; i <= 5; i++) {
			Register(BuildMainBg(i));
		}

		// Layouts picked by Sample from the screen direction
		Register(SpriteObj("InstantiateVertical", null, "frame_vertical"));
		GameObject horizontal = SpriteObj("InstantiateHorizontal", null, "frame_horizontal");
		SpriteObj("Left", horizontal, "frame_left", -400, 0);
		SpriteObj("Right", horizontal, "frame_right", 400, 0);
		Register(horizontal);
	}

	// Monster of level lv: wanders on its tween's end; a tap on Alice sends it away
	static GameObject BuildMonster(int lv)
	{
		// Level 3 gives Monster03, the sprite "oyaji03_0" and the animation prefix "oyaji03Move_".
		string ll = lv.ToString("00");
		GameObject mon = Obj("Monster" + ll, null);
		mon.tag = "Enemy";
		// The wander tween runs from the start, and "monsterMove" is hooked to its end further
		// down.
		TweenPosition twp = Tw<TweenPosition>(mon, UITweener.Style.Once, 1f, true);
		GameObject alice = SpriteObj("Alice", mon, "oyaji" + ll + "_0");
		Anim(alice, "oyaji" + ll + "Move_", 4);
		// The fade and growth tweens start off; they stay idle until a script enables them.
		TweenAlpha twa = Tw<TweenAlpha>(alice, UITweener.Style.Once, 1.5f, false);
		twa.from = 1f; twa.to = 0f;
		TweenScale tws = Tw<TweenScale>(alice, UITweener.Style.Once, 1.5f, false);
		tws.to = new Vector3(1.5f, 1.5f, 1f);
		// The tap goes to the monster object, whose Monster component receives "destryTapObj".
		Button(alice, "destryTapObj", mon);
		GameObject dmg = Obj("DamageLabel", mon, 0, 150);
		Text(dmg, "");
		TweenPosition twpDmg = Tw<TweenPosition>(dmg, UITweener.Style.Once, 1f, false);
		twpDmg.from = new Vector3(0, 150, 0); twpDmg.to = new Vector3(0, 200, 0);
		TweenAlpha twaDmg = Tw<TweenAlpha>(dmg, UITweener.Style.Once, 1f, false);
		twaDmg.from = 1f; twaDmg.to = 0f;
		Monster m = mon.AddComponent<Monster>();
		m.goAlice = alice;
		m.goDamageLabel = dmg;
		// All three particle objects start inactive; the attack one does not loop.
		m.goParticleSelf = Particle("ParticleSelf", mon, true, false);
		m.goParticleUser = Particle("ParticleUser", mon, true, false);
		m.goParticleAtkMob = Particle("ParticleAtk", mon, false, false);
		// The monster's wander box is x -250..250 and y -50..200.
		Bounds(m, -250, 250, -50, 200);
		OnEnd(twp, m, "monsterMove");
		return mon;
	}

	// Product NN as placed on its shelf (GamePlayMng.proNposChange reads these parts)
	static GameObject BuildGoods(int n)
	{
		string nn = n.ToString("00");
		// Depth 30 draws the goods above shelf sprites at depth 0 and below story pop-ups at 50.
		GameObject g = SpriteObj("Goods" + nn, null, "production" + nn, 0, 0, 30);
		switch(n) {
		case 1:	// doll with two drops
			Product01 p1 = g.AddComponent<Product01>();
			p1.goShizuku01 = Drop(g, "Shizuku01", -10);
			p1.goShizuku02 = Drop(g, "Shizuku02", 10);
			break;
		case 2:	// animated doll
			Anim(g, "production02_", 2);
			g.AddComponent<Product02>();
			break;
		case 3:	// up/down figure
			Product03 p3 = g.AddComponent<Product03>();
			p3.goUp = SpriteObj("Up", g, "production03_up");
			p3.goDown = SpriteObj("Down", g, "production03_down");
			break;
		case 4:	// wanderers
			Wanderer(g, "Ghost01", "Untagged", -100);
			Wanderer(g, "Ghost02", "slow", 100);
			break;
		case 5:	// up/down figure with a swinging scarecrow
			Product05 p5 = g.AddComponent<Product05>();
			p5.goUp = SpriteObj("Up", g, "production05_up");
			p5.goDown = SpriteObj("Down", g, "production05_down");
			p5.goKakashi = SpriteObj("Kakashi", g, "production05_kakashi", 80, 0);
			TweenRotation twr = Tw<TweenRotation>(p5.goKakashi, UITweener.Style.PingPong, 0.2f, false);
			twr.from = new Vector3(0, 0, -15); twr.to = new Vector3(0, 0, 15);
			break;
		case 6:	// nails: the animation is on Img
		case 9:	// the same build
			// For n = 6 the Img child starts on "production06_1" and animates the "production06_"
			// frames.
			Anim(SpriteObj("Img", g, "production" + nn + "_1"), "production" + nn + "_", 2);
			break;
		case 7:	// bobbing candle
			Anim(g, "production07a_", 2);
			TweenPosition twp = Tw<TweenPosition>(g, UITweener.Style.PingPong, 1.5f, true);
			// Only the end point is set, a rise of 7 units.
			twp.to = new Vector3(0, 7, 0);
			break;
		case 8:	// wanderers that do not turn, and one that stays
			Wanderer(g, "Eisei01", "Eisei", -100);
			Wanderer(g, "Still", "NotMove", 100);
			break;
		case 10:
			Wanderer(g, "Guide", "Untagged", 0);
			break;
		}
		return g;
	}

	static GameObject Drop(GameObject parent, string name, float x)
	{
		GameObject d = SpriteObj(name, parent, "shizuku", x, 40);
		// The drop loops every 1.2 s from y 40 down to y -20 at its own x.
		TweenPosition twp = Tw<TweenPosition>(d, UITweener.Style.Loop, 1.2f, true);
		twp.from = new Vector3(x, 40, 0); twp.to = new Vector3(x, -20, 0);
		return d;
	}

	// A product figure that walks about its shelf (Product), anew at its tween's end
	static void Wanderer(GameObject parent, string name, string tag, float x)
	{
		// For "Ghost01" the sprite is "wander_Ghost01", and the animation prefix adds an
		// underscore.
		GameObject w = SpriteObj(name, parent, "wander_" + name, x, 0);
		w.tag = tag;
		Anim(w, "wander_" + name + "_", 2);
		// one that does not move keeps its tween off
		TweenPosition twp = Tw<TweenPosition>(w, UITweener.Style.Once, 1f, tag != "NotMove");
		// From and to both equal the start position, so the first tween cycle leaves the figure in
		// place until "productMove" runs at its end.
		twp.from = twp.to = w.transform.localPosition;
		Product p = w.AddComponent<Product>();
		// The wander box is x -200..200 and y -50..50, relative to the goods object.
		Bounds(p, -200, 200, -50, 50);
		OnEnd(twp, p, "productMove");
	}

	// Story pop-up: TapBtn sends changeStory to the root; the faces' "Base" blink
	static GameObject BuildStory<T>(string name) where T : PopUpStory, new()
	{
		GameObject s = SpriteObj(name, null, "story_bg", 0, 0, 50);
		GameObject tap = Obj("TapBtn", s);
		// The collider comes first, so Button finds it and does not add a second one.
		Collider(tap);
		Tw<TweenScale>(tap, UITweener.Style.PingPong, 0.08f, false).to = new Vector3(1.1f, 1.1f, 1f);
		// The target is the story object itself, so "changeStory" goes to its PopUpStory script.
		Button(tap, "changeStory", s);
		GameObject text = Obj("Text", s, 0, -300);
		SpriteObj("NameText", text, "Name_Queen", -200, 80);
		Text(Obj("StoryTextLabel", text), "");
		// Only the opening story gets the name and text box sprites.
		if(name == "PopUpStoryOP") {
			SpriteObj("NameTextBox", text, "name_box", -200, 80);
			SpriteObj("StoryTextBox", text, "text_box");
		}
		GameObject chr = Obj("Char", s);
		Character(chr, "Urara", "urara");
		Character(chr, "Noroko", "noroko");
		if(name != "PopUpStory01") {
			// "PopUpStory" is ten characters long, so "PopUpStory05" gives the sprite "Story05";
			// PopUpStory01 has no Illust at all.
			GameObject illust = SpriteObj("Illust", s, name == "PopUpStoryOP" ? "OP01" : "Story" + name.Substring(10), 0, 100);
			if(name == "PopUpStoryOP") {
				GameObject late = SpriteObj("LateObj", illust, "OP_late");
				// Tw set to to one, so LateObj grows from 0.2 to full size in 0.5 s, starting at
				// once.
				Tw<TweenScale>(late, UITweener.Style.Once, 0.5f, true).from = new Vector3(0.2f, 0.2f, 1f);
			}
		}
		s.AddComponent<T>();
		return s;
	}

	static void Character(GameObject parent, string name, string key)
	{
		// The figure bobs 20 units, from y -120.9 to -100.9, but its tween starts off.
		GameObject c = SpriteObj(name, parent, "Chara_" + key, 0, -120.9f);
		TweenPosition twp = Tw<TweenPosition>(c, UITweener.Style.PingPong, 0.1f, false);
		twp.from = new Vector3(0, -120.9f, 0); twp.to = new Vector3(0, -100.9f, 0);
		SpriteObj("Face", c, "Chara_" + key + "_me");
		GameObject face = SpriteObj("Base", c, "Chara_" + key + "_me1");
		// Base animates the "Chara_" + key + "_me" frames at 10 frames per second over the static
		// Face sprite.
		Anim(face, "Chara_" + key + "_me", 10);
		face.AddComponent<EyeBlink>();
	}

	// Background figures by toy level; each level adds a decoration to the ones before
	static GameObject BuildMainBg(int n)
	{
		GameObject bg = Obj("MainBg" + n.ToString("00"), null);
		SpriteObj("Bg", bg, "bg" + n.ToString("00"));
		// attic critters (FoodAttic), a winking and a blinking figure
		for(int i = 1; i <= 2; i++) {
			// Attic01 sits at x -100 and Attic02 at x -200, both at y 300 inside a y box of
			// 280..320.
			GameObject c = SpriteObj("Attic0" + i, bg, "food_attic_1", -100 * i, 300);
			Anim(c, "food_attic_", 2);
			Tw<TweenPosition>(c, UITweener.Style.Once, 1f, true);
			Tw<TweenScale>(c, UITweener.Style.PingPong, 0.05f, false);
			Tw<TweenAlpha>(c, UITweener.Style.Once, 0.5f, false);
			Bounds(c.AddComponent<FoodAttic>(), -250, 250, 280, 320);
		}
		GameObject wink = SpriteObj("Wink", bg, "wink_1", 200, 150);
		Anim(wink, "wink_", 8);
		wink.AddComponent<EyeWink>();
		GameObject eye = SpriteObj("Eye", bg, "eye_1", -200, 150);
		Anim(eye, "eye_", 8);
		eye.AddComponent<EyeBlink>();
		if(n >= 1) {	// falling wings
			for(int i = 1; i <= 2; i++) {
				GameObject w = SpriteObj("Wing0" + i, bg, "wing_1", 0, 400);
				Anim(w, "wing_", 2);
				// Each wing falls from y 400 to y -400 over 6 s, and "resetPos" is called at the
				// end.
				TweenPosition twp = Tw<TweenPosition>(w, UITweener.Style.Once, 6f, true);
				twp.from = new Vector3(0, 400, 0); twp.to = new Vector3(0, -400, 0);
				Tw<TweenScale>(w, UITweener.Style.Once, 6f, true);
				OnEnd(twp, w.AddComponent<FallWing>(), "resetPos");
			}
		}
		if(n >= 2) {	// falling cards
			for(int i = 1; i <= 2; i++) {
				GameObject t = SpriteObj("Trump0" + i, bg, "trump", 15, 142.3f);
				TweenPosition twp = Tw<TweenPosition>(t, UITweener.Style.Once, 9f, true);
				twp.from = new Vector3(15, 142.3f, 0); twp.to = new Vector3(15, -400, 0);
				// Trump01 starts at once and Trump02 after 3 s, so the two cards fall out of step.
				twp.delay = 3f * (i - 1);
				OnEnd(twp, t.AddComponent<TrumpFall>(), "resetPos");
			}
			GameObject tb = SpriteObj("TrumpBgFall", bg, "trump_bg", -230, -146);
			TweenPosition twpBg = Tw<TweenPosition>(tb, UITweener.Style.Once, 1f, true);
			twpBg.from = new Vector3(-230, -146, 0); twpBg.to = new Vector3(-230, -420, 0);
			OnEnd(twpBg, tb.AddComponent<TrumpBgFall>(), "resetPos");
		}
		if(n >= 3) {	// walker: fades in, walks across, starts again
			GameObject wm = SpriteObj("WalkMan", bg, "walk_1", -300, -60);
			UISpriteAnimation anim = Anim(wm, "walk_", 4);
			// The walk frames stay off until a script enables them.
			anim.enabled = false;
			// The 12 s walk from x -300 to 300 starts off; the 1 s fade-in below is on, and
			// "startTweenPos" is hooked to the fade's end.
			TweenPosition twp = Tw<TweenPosition>(wm, UITweener.Style.Once, 12f, false);
			twp.from = new Vector3(-300, -60, 0); twp.to = new Vector3(300, -60, 0);
			TweenAlpha twa = Tw<TweenAlpha>(wm, UITweener.Style.Once, 1f, true);
			twa.from = 0f; twa.to = 1f;
			walkMan walker = wm.AddComponent<walkMan>();
			OnEnd(twa, walker, "startTweenPos");
			OnEnd(twp, walker, "restartPlay");
		}
		if(n >= 4) {	// a ghost that comes and goes
			SpriteObj("Ghost", bg, "ghost", 250, 0).AddComponent<ObjOnOff>();
		}
		if(n >= 5) {	// idol in the mirror
			SpriteObj("Idol", bg, "bg08_idol1", -250, 0).AddComponent<MirrorSpriteChange>();
		}
		return bg;
	}

	static void BuildSound(GameObject go)
	{
		SoundManager sm = go.AddComponent<SoundManager>();
		// BGM 0 normal, 1 monster, 2 story, 3 last story, 4 opening; SE 0 hit, 2 leave, 5 bite
		sm.BGM = Clips("bgm_normal", "bgm_monster", "bgm_story", "bgm_story_last", "bgm_opening");
		// The six clips are indexed 0..5 in this order, which matches the SE numbers in the
		// comment above.
		sm.SE = Clips("se_hit", "se_tap", "se_leave", "se_buy", "se_open", "se_bite");
	}

	/* ================ helpers ================ */

	static void Register(GameObject prefab)
	{
		// The object name is the registration key, so every prefab name also serves as the name
		// used to load it.
		EngineHost.RegisterPrefab(prefab.name, prefab);
	}

	static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if(parent != null) {
			go.transform.parent = parent.transform;
		}
		// The position is set after parenting, so x and y are local to the parent; z is always 0.
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject SpriteObj(string name, GameObject parent, string sprite, float x = 0, float y = 0, int depth = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		UISprite s = go.AddComponent<UISprite>();
		s.spriteName = sprite;
		// The depth orders sprites, and callers pass higher values for layers meant to draw on
		// top.
		s.depth = depth;
		return go;
	}

	static UILabel Text(GameObject go, string text)
	{
		UILabel l = go.AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	static UISpriteAnimation Anim(GameObject go, string prefix, int fps)
	{
		UISpriteAnimation a = go.AddComponent<UISpriteAnimation>();
		a.namePrefix = prefix;
		a.framesPerSecond = fps;
		return a;
	}

	static BoxCollider Collider(GameObject go)
	{
		BoxCollider bc = go.AddComponent<BoxCollider>();
		// Every collider is a 100 by 100 box with zero depth, whatever the sprite's size.
		bc.size = new Vector3(100, 100, 0);
		return bc;
	}

	// A tappable button: sends func (with args) to the Manager, or to target when given
	static BtnMng Button(GameObject go, string func, GameObject target, params string[] args)
	{
		// Callers that already added a collider, such as the story TapBtn, keep theirs.
		if(go.GetComponent<BoxCollider>() == null) {
			Collider(go);
		}
		BtnMng b = go.AddComponent<BtnMng>();
		// goTarget is stored even when null; only BtnTarget decides whether the Manager or the
		// target receives the call.
		b.BtnTarget = target == null ? MyDataType.EnumBtnTarget.Manager : MyDataType.EnumBtnTarget.Target;
		b.goTarget = target;
		b.strFuncName = func;
		// With no extra arguments, params passes an empty array, not null.
		b.strArrArg = args;
		return b;
	}

	static T Tw<T>(GameObject go, UITweener.Style style, float duration, bool on) where T : UITweener, new()
	{
		T t = go.AddComponent<T>();
		TweenScale ts = t as TweenScale;
		if(ts != null) {	// scale tweens start from one unless told
			ts.from = Vector3.one;
			ts.to = Vector3.one;
		}
		t.style = style;
		t.duration = duration;
		// Passing on = false leaves the tween disabled, so it does not run until something enables
		// it.
		t.enabled = on;
		return t;
	}

	static void OnEnd(UITweener tw, MonoBehaviour target, string method)
	{
		// The list is created on first use so that EventDelegate.Add has a list to add to.
		if(tw.onFinished == null) {
			tw.onFinished = new List<EventDelegate>();
		}
		EventDelegate.Add(tw.onFinished, new EventDelegate(target, method));
	}

	static GameObject Particle(string name, GameObject parent, bool loop, bool active)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<ParticleSystem>().loop = loop;
		// The particle object is active or inactive from creation, according to the active
		// argument.
		go.SetActive(active);
		return go;
	}

	// The wander box, kept in private [SerializeField] fields as set in the Inspector
	static void Bounds(MonoBehaviour mb, float xMin, float xMax, float yMin, float yMax)
	{
		SetField(mb, "fXPosMin", xMin);
		SetField(mb, "fXPosMax", xMax);
		SetField(mb, "fYPosMin", yMin);
		SetField(mb, "fYPosMax", yMax);
	}

	static void SetField(object o, string field, object value)
	{
		// Walks up the base types because GetField does not return private fields declared in a
		// base class.
		for(Type t = o.GetType(); t != null; t = t.BaseType) {
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(f != null) {
				f.SetValue(o, value);
				return;
			}
		}
		// A field missing from every type in the chain throws here, so a renamed field stops the
		// build at once.
		throw new MissingFieldException(o.GetType().Name, field);
	}

	static AudioClip[] Clips(params string[] names)
	{
		AudioClip[] clips = new AudioClip[names.Length];
		for(int i = 0; i < names.Length; i++) {
			// One clip per name, in the same order, so SoundManager's indexes follow the argument
			// order.
			clips[i] = new AudioClip(names[i]);
		}
		return clips;
	}
}
