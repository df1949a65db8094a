/*
 * Drives the tappable toy and the spawning of mobs around it. Start calls changeExitNow, which
 * reads the ItemExit PlayerPrefs keys and sets the toy's sprite, collider and per-tap amount. Once
 * tutorial progress is at least 3, Start also begins generateMob, which reschedules itself through
 * Invoke. The shared static GameSettingMng counters decide whether a spawned mob stays on screen
 * or falls away. throwMob adds uAddTapMob to those counters and plays a particle, a scale pulse, a
 * falling mob and a "+N" label. Awake needs goUIRoot and goParticle assigned and the tween, sprite
 * and collider components on this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MyLibrary;
using UnityEngine;

public class Exit : MonoBehaviour {

	/// <summary>
	/// Prefab cloned once by each generateMob call and once by each throwMob call; every clone must
	/// carry TweenPosition, TweenAlpha and Food.
	/// </summary>
	public GameObject goMob;			// Food prefab
	/// <summary>
	/// Parent for mob clones and particle clones; both are placed at local positions under it.
	/// </summary>
	public GameObject goParrentObj;		// Food prefab parent
	/// <summary>
	/// Pulsed on each tap by exitScalChange; kept disabled between pulses.
	/// </summary>
	private TweenScale twsExit;			// TweenScale no script
	/// <summary>
	/// Starts as this object's TweenPosition, then is overwritten with the newest clone's
	/// TweenPosition by generateMob and throwMob.
	/// </summary>
	private TweenPosition twpMob;		// TweenPosition no script
	private TweenAlpha twaMob;			// TweenAlpha no script
	public MyDataType.KetaSu kCommon;
	public GameObject goAddMobNo;		// add mob prefab
	private UILabel uilAddMobNo;
	private TweenAlpha twaAddMobNo;
	private TweenPosition twpAddMobNo;
	private Vector3 v3setLabelScale;		// label's scale
	/// <summary>
	/// Length of one ping-pong leg, so a full 1 → 1.2 → 1 pulse takes twice this, 0.1 s.
	/// </summary>
	private float ftwsDuration = 0.05f;	// exit scaling time
	/// <summary>
	/// Holds the clone being set up between instantiation and configuration, and is set to null
	/// afterwards.
	/// </summary>
	private GameObject goTmp;			// temporary
	private UISprite uisExit;			// Exit's sprite

	public GameObject goUIRoot;			// UIRoot
	private GamePlayMng gpMng;			// GamePlayMng.cs
	private GameStatusMng gsMng;		// GameStatusMng.cs
	/// <summary>
	/// Counts taps only while tutorial progress is 1 or below; only the value 15 triggers anything.
	/// </summary>
	private int iTutoTapNo;

	public GameObject goParticle;		// Particle prefab
	private ParticleSystem particleObj;	// Particle prefab's ParticelSystem component

	private int iTest;

	/// <summary>
	/// Components are resolved here because Start relies on gsMng and uisExit, and changeExit
	/// relies on uisExit, before any tap can happen.
	/// </summary>
	void Awake () {
		twsExit = this.gameObject.GetComponent<TweenScale>();
		twpMob = this.gameObject.GetComponent<TweenPosition>();
		twaMob = this.gameObject.GetComponent<TweenAlpha>();

		// PingPong with a 0.05 s duration swings between from and to every 0.05 s for as long as
		// the tween is enabled.
		twsExit.style = UITweener.Style.PingPong;
		twsExit.duration = ftwsDuration;
		twsExit.enabled = false;

		uisExit = this.gameObject.GetComponent<UISprite>();

		gpMng = goUIRoot.GetComponent<GamePlayMng> ();
		gsMng = goUIRoot.GetComponent<GameStatusMng> ();

		particleObj = goParticle.GetComponent<ParticleSystem>();
	}
	void Start () {
		changeExitNow ();
		// Below tutorial progress 3 the spawn loop is not started here; generateMob is public, so
		// another caller can also begin it.
		if(gsMng.getPPTutorial() < 3) {
			return;
		}
		generateMob();
	}

	/* 現在の猫じゃらしを抽出 */
	private void changeExitNow() {
		// Levels are checked from 5 down to 1, and a key holding 2 marks that level, so the
		// highest such level wins. For example, ItemExit03 = 2 and ItemExit05 = 1 selects level 3.
		if(PlayerPrefs.GetInt("ItemExit05") == 2) {
			// The double-to-ulong cast drops any fractional part of the per-tap amount.
			GameSettingMng.uAddTapMob = (ulong)GameSettingMng.dAddTapMobExLv05;
			GameSettingMng.iNowExitItem = 5;
			changeExit(5);
		}
		else if(PlayerPrefs.GetInt("ItemExit04") == 2) {
			GameSettingMng.uAddTapMob = (ulong)GameSettingMng.dAddTapMobExLv04;
			GameSettingMng.iNowExitItem = 4;
			changeExit(4);
		}
		else if(PlayerPrefs.GetInt("ItemExit03") == 2) {
			GameSettingMng.uAddTapMob = (ulong)GameSettingMng.dAddTapMobExLv03;
			GameSettingMng.iNowExitItem = 3;
			changeExit(3);
		}
		else if(PlayerPrefs.GetInt("ItemExit02") == 2) {
			GameSettingMng.uAddTapMob = (ulong)GameSettingMng.dAddTapMobExLv02;
			GameSettingMng.iNowExitItem = 2;
			changeExit(2);
		}
		else if(PlayerPrefs.GetInt("ItemExit01") == 2) {
			GameSettingMng.uAddTapMob = (ulong)GameSettingMng.dAddTapMobExLv01;
			GameSettingMng.iNowExitItem = 1;
			changeExit(1);
		}
		else {
			// No level is marked here, so uAddTapMob keeps whatever value it already had.
			GameSettingMng.iNowExitItem = 0;
			changeExit(0);
		}
	}

	/* ネコを生成するメソッド */
	public void generateMob() {

		// The collider is only turned on at progress 3 or more; the tutorial path in throwMob
		// turns it off at the 15th tap.
		if(gsMng.getPPTutorial() >= 3) {
			this.gameObject.GetComponent<BoxCollider>().enabled = true;
		}
		goTmp = MyMethod.setInstantiate(ref goMob);
		// Local position (-2, 228.8) is the spawn point that throwMob also uses.
		MyMethod.setParrent(ref goTmp, ref goParrentObj, Vector3.one, new Vector3(-2.0f, 228.8f, 0.0f), "Under");
		twpMob = goTmp.GetComponent<TweenPosition>();
		twpMob.from = goTmp.transform.localPosition;
		twpMob.style = UITweener.Style.Once;
		twpMob.duration = 1.0f;
		// 表示するネコが最大表示ネコ数に達していた場合
		if(GameSettingMng.iDisplayMobNo >= GameSettingMng.iDisplayMaxMobNo) {
			// Once the cap is reached, the clone is tagged TapMob and sent to y = -100, below
			// Food's DestroyYpos of -40. Food.destryObj skips decrementing iDisplayMobNo for
			// TapMob objects, so this clone never affects the count. The integer overload of
			// Random.Range gives x from -600 to 599.
			goTmp.tag = "TapMob";
			float fw1 = UnityEngine.Random.Range(-600, 600);
			twpMob.to = new Vector3(fw1, -100.0f, 0.0f);
		}
		// 表示するネコが最大表示ネコ数に満たなかったら
		else {
			// Under the cap, the clone is counted as displayed and aimed at y = 100 with x from
			// -265 to 264.
			GameSettingMng.iDisplayMobNo++;
			float fw1 = UnityEngine.Random.Range(-265, 265);
			twpMob.to = new Vector3(fw1, 100.0f, 0.0f);
			twaMob = goTmp.GetComponent<TweenAlpha>();
			// The clone's fade tween is disabled so that it stays visible.
			twaMob.enabled = false;
			goTmp = null;
		}

		/* 生成回数のカウントを更新 */
		GameSettingMng.uGenerateMobNo++;
		// Spawning adds 1 to each counter, whereas a tap adds uAddTapMob.
		GameSettingMng.uGenerateMobNoAll++;

		/* 猫再生成までの時間を、現在の自動クリック増分に合わせて調整 */
		if(GameSettingMng.dAddSecoundMob < 50) {
			// The spawn interval shrinks as dAddSecoundMob grows. For example, 350 selects 2.3 s
			// and 100000 or more selects 0.2 s. A NaN value matches no branch and leaves the
			// previous interval in place.
			GameSettingMng.fGenerateMobInterval = 3.0f;
		}
		else if(GameSettingMng.dAddSecoundMob < 100){
			GameSettingMng.fGenerateMobInterval = 2.8f;
		}
		else if(GameSettingMng.dAddSecoundMob < 200){
			GameSettingMng.fGenerateMobInterval = 2.6f;
		}
		else if(GameSettingMng.dAddSecoundMob < 500){
			GameSettingMng.fGenerateMobInterval = 2.3f;
		}
		else if(GameSettingMng.dAddSecoundMob < 1000){
			GameSettingMng.fGenerateMobInterval = 2.0f;
		}
		else if(GameSettingMng.dAddSecoundMob < 5000){
			GameSettingMng.fGenerateMobInterval = 1.7f;
		}
		else if(GameSettingMng.dAddSecoundMob < 10000){
			GameSettingMng.fGenerateMobInterval = 1.3f;
		}
		else if(GameSettingMng.dAddSecoundMob < 20000){
			GameSettingMng.fGenerateMobInterval = 1.0f;
		}
		else if(GameSettingMng.dAddSecoundMob < 30000){
			GameSettingMng.fGenerateMobInterval = 0.8f;
		}
		else if(GameSettingMng.dAddSecoundMob < 50000){
			GameSettingMng.fGenerateMobInterval = 0.6f;
		}
		else if(GameSettingMng.dAddSecoundMob < 100000){
			GameSettingMng.fGenerateMobInterval = 0.3f;
		}
		else if(GameSettingMng.dAddSecoundMob >= 100000) {
			GameSettingMng.fGenerateMobInterval = 0.2f;
		}

		// Each call schedules the next one, so a single call keeps the loop running. A second
		// outside call would start a second loop in parallel.
		Invoke("generateMob", GameSettingMng.fGenerateMobInterval);
	}
	/// <summary>
	/// Maps dAddSecoundMob bands to the display cap, with each lower bound inclusive. For example,
	/// 500 falls in 300 ≤ x &lt; 770 and selects Lv04, and exactly 2.6 selects Lv02. It is not
	/// called in this file, so the cap only changes when some caller runs it.
	/// </summary>
	public static void changeMaxMobNo() {
		if(GameSettingMng.dAddSecoundMob < 2.6) {
			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv01;
		}
		else if(GameSettingMng.dAddSecoundMob >= 2.6 && GameSettingMng.dAddSecoundMob < 30) {
			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv02;
		}
		else if(GameSettingMng.dAddSecoundMob >= 30 && GameSettingMng.dAddSecoundMob < 300) {
			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv03;
		}
		else if(GameSettingMng.dAddSecoundMob >= 300 && GameSettingMng.dAddSecoundMob < 770) {
			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv04;
		}
		else if(GameSettingMng.dAddSecoundMob >= 770 && GameSettingMng.dAddSecoundMob < 6800) {
			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv05;
		}
		else if(GameSettingMng.dAddSecoundMob >= 6800 && GameSettingMng.dAddSecoundMob < 41480) {
			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv06;
		}
		else if(GameSettingMng.dAddSecoundMob >= 41480 && GameSettingMng.dAddSecoundMob < 401500) {
			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv07;
		}
		else if(GameSettingMng.dAddSecoundMob >= 401500 && GameSettingMng.dAddSecoundMob < 3401000) {
			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv08;
		}
		else if(GameSettingMng.dAddSecoundMob >= 3401000 && GameSettingMng.dAddSecoundMob < 6402000) {
			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv09;
		}
		else if(GameSettingMng.dAddSecoundMob >= 6402000) {
			GameSettingMng.iDisplayMaxMobNo = GameSettingMng.iDisplayMobNoLv10;
		}
	}
	
	/* 猫じゃらしをタップしたときの処理 */
	public void throwMob()	{

		/* クリック時のパーティクル生成 */
		generateParticle();

		/* チュートリアルフェーズ中で */
		if(gsMng.getPPTutorial() <= 1) {
			// Because the check is == 15, the tutorial steps run only once, even though counting
			// continues while progress stays at 1 or below.
			iTutoTapNo++;

			// 15に満たなかったら何もなしです
			if(iTutoTapNo == 15) {

				this.gameObject.GetComponent<BoxCollider>().enabled = false;

				gsMng.setPPTutorial(1);
				gpMng.closeTutoArrow();
				gpMng.tutorialBuyBtnChange();
				gpMng.tutorialPopUp(2);
			}
		}

		// 猫じゃらしを振るとき、生成カウンタを増加させる
		GameSettingMng.uGenerateMobNo += GameSettingMng.uAddTapMob;
		GameSettingMng.uGenerateMobNoAll += GameSettingMng.uAddTapMob;

		GameSettingMng.uTapNoHis++;
		GameSettingMng.uTapMobNoHis += GameSettingMng.uAddTapMob;

		// Each start resets the tween to its beginning, so a new tap restarts the pulse from scale
		// 1.
		StartCoroutine("exitScalChange");

		// キャラクターを生成
		goTmp = MyMethod.setInstantiate(ref goMob);
		MyMethod.setParrent(ref goTmp, ref goParrentObj, Vector3.one, new Vector3(-2.0f, 228.8f, 0.0f), "Under");
		twpMob = goTmp.GetComponent<TweenPosition>();
		twpMob.from = goTmp.transform.localPosition;
		// Unlike generateMob, a tapped clone always takes the falling TapMob path, whatever the
		// cap, and is never counted in iDisplayMobNo.
		float fTmpX = UnityEngine.Random.Range(-600, 600);
		twpMob.to = new Vector3(fTmpX, -100.0f, 0.0f);
		twpMob.style = UITweener.Style.Once;
		twpMob.duration = 1.0f;
		goTmp.tag = "TapMob";

		// ネコを表示後 AddTapMobを表示させる
		StartCoroutine("waitForAddTapMob");

		// mobの移動や何やらを削除させて、真下に消えさせる
		goTmp.GetComponent<Food>().removeTest();
		goTmp = null;

		// Refreshes the new-item icon from whatever jadgeNextExitItem returns after this tap.
		gpMng.newItemIconChange(gpMng.jadgeNextExitItem());
	}
	/* クリックしたときのパーティクルを生成するメソッド */
	private void generateParticle() {
		// No particle is made while the story, shop or status screen flag is set.
		if(GameStatusMng.bStoryActiveFlg || GameStatusMng.bShopActiveFlg || GameStatusMng.bStatusActiveFlg) {
			return;
		}
		// A fresh clone of goParticle is made for each tap and placed at local (0, 300); the
		// cached particleObj is not used here.
		GameObject clone = (GameObject)Instantiate(goParticle);
		MyMethod.setParrent(ref clone, ref goParrentObj, Vector3.one, new Vector3(0.0f, 300.0f, 0.0f), "Under");
		clone.SetActive(true);

		ParticleSystem ps = clone.GetComponent<ParticleSystem>();
		// Only looping systems get the two CFX_ components added; a non-looping clone gets neither
		// here.
		if(ps != null && ps.loop) {
			ps.gameObject.AddComponent<CFX_AutoStopLoopedEffect>();
			ps.gameObject.AddComponent<CFX_AutoDestructShuriken>();
		}
	}
	/* クリックしたときに表示される +X のオブジェクトを生成するメソッド */
	private IEnumerator waitForAddTapMob() {
		GameObject goTmpLabel = MyMethod.setInstantiate(ref goAddMobNo);
		GameObject goTmpThis = this.gameObject;
		// The label is parented to this toy at v3setLabelScale, which changeExit sets to 1,1,1.
		MyMethod.setParrent(ref goTmpLabel, ref goTmpThis, v3setLabelScale, Vector3.zero, "Under");
		// The label shows "+" followed by the per-tap amount as formatted by Label.WithComma.
		goTmpLabel.GetComponent<UILabel>().text = "+" + Label.WithComma(GameSettingMng.uAddTapMob);
		
		/* 1.5秒後消滅 */
		yield return new WaitForSeconds (1.5f);

		// The label is destroyed after a fixed 1.5 s, whatever its own tweens are doing.
		Destroy (goTmpLabel);
		goTmp = null;
		goTmpThis = null;
	}
	/* クリックしたときの猫じゃらしのスケール変更 */
	private IEnumerator exitScalChange() {
		twsExit.ResetToBeginning ();
		twsExit.enabled = true;
		// Waiting for two legs ends the pulse back at the from scale before the tween is disabled.
		yield return new WaitForSeconds (ftwsDuration * 2);
		twsExit.enabled = false;
	}
	/// <summary>
	/// Only x and y are set, so the tween's z values are left unchanged.
	/// </summary>
	private void twsFromTo(float fromX, float fromY, float toX, float toY) {
		twsExit.from.x = fromX;
		twsExit.from.y = fromY;
		twsExit.to.x = toX;
		twsExit.to.y = toY;
	}
	/// <summary>
	/// Every call resets the scale to 1, the pulse range to 1 → 1.2 and the label scale. It then
	/// sets the sprite and collider for the level. Levels 1 to 4 share a collider centred at (0,
	/// 5.4) with size 155×172. Level 0 sits lower, at y -12. Level 5 is larger, 230×207 centred at
	/// y 21. Any other LvNo leaves the sprite and collider unchanged.
	/// </summary>
	public void changeExit(int LvNo) {
		this.gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
		twsFromTo (1f, 1f, 1.2f, 1.2f);
		v3setLabelScale = new Vector3 (1f, 1f, 1f);
		switch (LvNo) {
		case 0:
			uisExit.spriteName = "exit00";
			this.gameObject.GetComponent<BoxCollider> ().center = new Vector3 (0, -12f, 0);
			this.gameObject.GetComponent<BoxCollider> ().size = new Vector3 (155, 172f, 0);
			break;
		case 1:
			uisExit.spriteName = "exit01";
			this.gameObject.GetComponent<BoxCollider> ().center = new Vector3 (0, 5.4f, 0);
			this.gameObject.GetComponent<BoxCollider> ().size = new Vector3 (155, 172f, 0);
			break;
		case 2:
			uisExit.spriteName = "exit02";
			this.gameObject.GetComponent<BoxCollider> ().center = new Vector3 (0, 5.4f, 0);
			this.gameObject.GetComponent<BoxCollider> ().size = new Vector3 (155, 172f, 0);
			break;
		case 3:
			uisExit.spriteName = "exit03";
			this.gameObject.GetComponent<BoxCollider> ().center = new Vector3 (0, 5.4f, 0);
			this.gameObject.GetComponent<BoxCollider> ().size = new Vector3 (155, 172f, 0);
			break;
		case 4:
			uisExit.spriteName = "exit04";
			this.gameObject.GetComponent<BoxCollider> ().center = new Vector3 (0, 5.4f, 0);
			this.gameObject.GetComponent<BoxCollider> ().size = new Vector3 (155, 172f, 0);
			break;
		case 5:
			uisExit.spriteName = "exit05";

			this.gameObject.GetComponent<BoxCollider> ().center = new Vector3 (0, 21, 0);
			this.gameObject.GetComponent<BoxCollider> ().size = new Vector3 (230, 207, 0);
			break;
		}
	}
}
