/*
 * Runs the main play scene: on start it restores saved progress, rebuilds the owned products and
 * the background, and adds enemies for the time the app was closed. While running, it keeps a
 * single active enemy spawning on a timer and counts down a 180-second bonus period from Update.
 * It also walks the tutorial forward by enabling only the buy buttons, arrows and popups each step
 * allows. Most state lives in GameSettingMng statics and PlayerPrefs. Awake must run saveDataRead
 * and find the UI objects before Start reads them, and a bonus is resumed across sessions through
 * the "BonusRemainTime" and "PreBonusFlg" keys.
 */
using UnityEngine;
using MyLibrary;
using System;
using System.Collections;
using System.Collections.Generic;
using AppAdvisory.Ads;

public class GamePlayMng : MonoBehaviour {
	//========================
	//　パブリック変数
	//========================
	public GameObject goParrentMonstarObj;		//敵を配置する親object
	/// <summary>
	/// Enemy prefabs indexed by level minus one, so level 1 uses element 0 and the array needs at
	/// least iMonstarMaxLv entries.
	/// </summary>
	public GameObject[] goLvMonstars;			//敵

	/// <summary>
	/// Parents for the ten product kinds, paired by index with goLvProducts; tutorialBuyBtnChange
	/// expects each to have a "BtnBuy" child.
	/// </summary>
	public GameObject[] goParrentProductObjs;	//アイテムを配置する親object
	/// <summary>
	/// Product prefabs; generateProductFor compares a prefab against these entries to pick the
	/// slot-layout method, so the order must match the posChange methods.
	/// </summary>
	public GameObject[] goLvProducts;			//アイテム
	/// <summary>
	/// Lock overlays paired by index with ppSetLock; setLockObj needs at least as many entries as
	/// ppSetLock has keys.
	/// </summary>
	public GameObject[] goBgLock;			//背景ロック
	/// <summary>
	/// Replaced in Awake with ten fixed keys, so values set in the Inspector are not kept.
	/// </summary>
	public string[] ppSetLock;						//PlayerPrefsで、どの背景を使うか設定

	//========================
	//　プライベート変数
	//========================
	GameObject goUI;
	GameObject goFadeTmp;
	/// <summary>
	/// Holds the enemy prefab chosen for the last spawn, not the spawned instance.
	/// </summary>
	GameObject goMonstar;
	GameObject goProduct;
	/// <summary>
	/// Parent for the product being placed; generateProductFor sets it before calling a posChange
	/// method, because those methods parent to this field.
	/// </summary>
	GameObject goParrentProductObj;

	//出現した敵
	List<int> appearMobLv;

	//敵生成数
	private ulong firstMob;
	/// <summary>
	/// Amount taken off the generation count in the latest of the ten reduction steps in
	/// changeStartMobNo.
	/// </summary>
	private ulong uDamageNo;

	//ボーナスタイム
	private float fBonusRemainTime;	//ボーナスタイム残時間
	/// <summary>
	/// A bonus period lasts 180 seconds. fBonusRemainTime equal to this value is how the code tells
	/// that a bonus has not started counting down yet.
	/// </summary>
	private float fBonusInitTime = 180f;	//ボーナスタイム初期値	
	/// <summary>
	/// Hours between the start of one bonus and the next, stored by nextBonusTimeSet as 3 × 3600
	/// seconds.
	/// </summary>
	private long lBonusTimeInterval = 3L;	//次回ボーナスタイムまでの時間(時)
	private bool bBonusLabelFlg = false;	//増加数ラベル表示中フラグ
	private GameObject goNowMobAddLabel;	//現在増加数ラベル
	private UILabel uilNowMobAddLabel;		//現在増加数ラベルオブジェクト
	private TweenScale twsNowMobAddLabel;	//現在増加数ラベルオブジェクト
	private GameObject goBonusEffect;	//ボーナスタイム出現エフェクト

	//チュートリアル
	public GameObject goActMonstarIcon;	//ざっこが出てくるアイコン
	public GameObject goActNewItemIcon;	//新アイテムアイコン
	public GameObject goActNewItemIconPro;	//新商品アイテムアイコン
	private GameObject goTutoPopUpObj;	//チュートリアルポップアップ
	private GameObject goTutoArrow;	//チュートリアル矢印
	private GameObject goMainArea;	//チュートリアル矢印を付けるオブジェクト
	private GameStatusMng gsMng;

	//WallAd
	private GameObject goDruggableGame;	//DruggableGameオブジェクト
	/// <summary>
	/// Slot position shared by all the posChange methods; each sets it in its switch and then
	/// parents the object with it.
	/// </summary>
	private Vector3 tmpPos;	//Wallad一時Pos
	public GameObject goWallAd;	//WallAd
	public GameObject goWallAd2;	//WallAd

	private bool bSocialFlg = true;

	/// <summary>
	/// Looks up UI parts, loads saved data and restores recent enemy levels, then sets the buy
	/// buttons for the saved tutorial step, all before Start runs.
	/// </summary>
	void Awake(){
		//変数初期化
		goUI = GameObject.Find("UI");
		goNowMobAddLabel = goUI.transform.FindChild("Header/Label_NowMobAdd").gameObject;
		uilNowMobAddLabel = goNowMobAddLabel.GetComponent<UILabel>();
		twsNowMobAddLabel = goNowMobAddLabel.GetComponent<TweenScale>();	
		uilNowMobAddLabel.color = new Color32(255,255,255,255);
		// Must be assigned before tutorialBuyBtnChange at the end of Awake, which reads the
		// tutorial step through it.
		gsMng = this.gameObject.GetComponent<GameStatusMng>();
		goDruggableGame = this.gameObject.transform.FindChild("ScrollArea/ScrollView/DruggableGame").gameObject;	

		//データ初期化
		GameDataMng.saveDataRead();

		//セットする背景
		ppSetLock = new string[]{
			"ItemProduct01",
			"ItemProduct02",
			"ItemProduct03",
			"ItemProduct04",
			"ItemProduct05",
			"ItemProduct06",
			"ItemProduct07",
			"ItemProduct08",
			"ItemProduct09",
			"ItemProduct10"
		};

		//敵出現数
		appearMobLv = new List<int>();
		// Restores up to four enemy levels written by ppSaveMobLv, oldest first; each key is
		// checked on its own, so a missing key only leaves that level out.
		if (PlayerPrefs.HasKey("mobNo0")){
			appearMobLv.Add(PlayerPrefs.GetInt("mobNo0"));
		}
		if (PlayerPrefs.HasKey("mobNo1")){
			appearMobLv.Add(PlayerPrefs.GetInt("mobNo1"));
		}
		if (PlayerPrefs.HasKey("mobNo2")){
			appearMobLv.Add(PlayerPrefs.GetInt("mobNo2"));
		}
		if (PlayerPrefs.HasKey("mobNo3")){
			appearMobLv.Add(PlayerPrefs.GetInt("mobNo3"));
		}

		//ゲーム開始時のボタンの状態設定
		this.tutorialBuyBtnChange();
	}

	/* =================================================
	* チュートリアル進捗によってボタンの状態を変更
	* ================================================= */
	public void tutorialBuyBtnChange(){
		// Collects the ten buy buttons in product order so the step checks below can toggle their
		// colliders by index.
		GameObject goProduct01Btn = goParrentProductObjs[0].transform.FindChild("BtnBuy").gameObject;
		GameObject goProduct02Btn = goParrentProductObjs[1].transform.FindChild("BtnBuy").gameObject;
		GameObject goProduct03Btn = goParrentProductObjs[2].transform.FindChild("BtnBuy").gameObject;
		GameObject goProduct04Btn = goParrentProductObjs[3].transform.FindChild("BtnBuy").gameObject;
		GameObject goProduct05Btn = goParrentProductObjs[4].transform.FindChild("BtnBuy").gameObject;
		GameObject goProduct06Btn = goParrentProductObjs[5].transform.FindChild("BtnBuy").gameObject;
		GameObject goProduct07Btn = goParrentProductObjs[6].transform.FindChild("BtnBuy").gameObject;
		GameObject goProduct08Btn = goParrentProductObjs[7].transform.FindChild("BtnBuy").gameObject;
		GameObject goProduct09Btn = goParrentProductObjs[8].transform.FindChild("BtnBuy").gameObject;
		GameObject goProduct10Btn = goParrentProductObjs[9].transform.FindChild("BtnBuy").gameObject;

		GameObject[] goProductBtns = {goProduct01Btn,goProduct02Btn,goProduct03Btn,goProduct04Btn,goProduct05Btn,goProduct06Btn,goProduct07Btn,goProduct08Btn,goProduct09Btn,goProduct10Btn};
		// Step 1 leaves only the first product buyable and step 5 only the second. Steps 0, 3, 4,
		// 6 and 7 block all ten, and step 8 or higher opens all of them. Any other step, such as
		// 2, leaves the colliders as they are.
		if (gsMng.getPPTutorial() == 1) {	//呪いの人形買え
			for (int i = 0; i < 10; i++) {
				if (i == 0) {
					goProductBtns[i].GetComponent<BoxCollider> ().enabled = true;
				} else {
					goProductBtns[i].GetComponent<BoxCollider> ().enabled = false;
				}
			}
		} else if (gsMng.getPPTutorial() == 5) {	//和人形買え
			for (int i = 0; i < 10; i++) {
				if (i == 1) {
					goProductBtns[i].GetComponent<BoxCollider> ().enabled = true;
				} else {
					goProductBtns[i].GetComponent<BoxCollider> ().enabled = false;
				}
			}
		} else if (gsMng.getPPTutorial() == 0||
			gsMng.getPPTutorial() == 3||
			gsMng.getPPTutorial() == 4||
			gsMng.getPPTutorial() == 6||
			gsMng.getPPTutorial() == 7) {	//すべて買えない
			for (int i = 0; i < 10; i++) {
					goProductBtns[i].GetComponent<BoxCollider> ().enabled = false;
			}
		} else if (gsMng.getPPTutorial() >= 8) {	//全開放
			// Past the tutorial, every button is enabled and "FirstEnemy" is stored as 1 on each
			// pass of the loop.
			for (int i = 0; i < 10; i++) {
				goProductBtns[i].GetComponent<BoxCollider> ().enabled = true;
				PlayerPrefs.SetInt("FirstEnemy",1);
			}

			// The first wall ad is shown and the second hidden only while AdsManager is not in
			// pending mode.
			if(!AdsManager.instance.bIsPendingMode) {
				goWallAd.SetActive(true);
				goWallAd2.SetActive(false);
			}
		}
	}

	/* =================================================
	* 新アイテムアイコン出現
	* ================================================= */
	public void newItemIconChange(bool Flg){
		// The icon shows only when the shop is closed and the caller asks for it, so any call made
		// while the shop is open hides it.
		if(!GameStatusMng.bShopActiveFlg && Flg){
			goActNewItemIcon.SetActive(true);
		}else{
			goActNewItemIcon.SetActive(false);
		}
	}

	/* =================================================
	* 新商品アイテムアイコン出現
	* ================================================= */
	public void newItemIconProChange(bool Flg){
		if(!GameStatusMng.bShopActiveFlg && Flg){
			goActNewItemIconPro.SetActive(true);
		}else{
			goActNewItemIconPro.SetActive(false);
		}
	}

	/* =================================================
	* 次のアイテムを残すかためる
	* ================================================= */
	public bool jadgeNextExitItem(){
		// Decides whether the next exit item should be marked as new. iNowExitItem 0 to 4 is
		// compared with the tap threshold for exit 01 to 05. Any other index returns false.
		if(GameSettingMng.iNowExitItem == 4){
			if(GameSettingMng.uTapNoHis >= GameSettingMng.uOpenTapExit05){
				// The first time the threshold is reached, the new-icon flag is set in memory and
				// in PlayerPrefs and true is returned. Later calls stay true until the matching
				// shop flag is set.
				if(!GameSettingMng.bExit05NewIconFlg){
					PlayerPrefs.SetInt("Exit05NewIcon",1);
					GameSettingMng.bExit05NewIconFlg = true;
					return true;
				}else{
					if(!GameSettingMng.bExitShop05NewIconFlg){
						return true;
					}else{
						return false;
					}
				}
			}else{
				return false;
			}
		}else if(GameSettingMng.iNowExitItem == 3){
			if(GameSettingMng.uTapNoHis >= GameSettingMng.uOpenTapExit04){
				if(!GameSettingMng.bExit04NewIconFlg){
					PlayerPrefs.SetInt("Exit04NewIcon",1);
					GameSettingMng.bExit04NewIconFlg = true;
					return true;
				}else{
					if(!GameSettingMng.bExitShop04NewIconFlg){
						return true;
					}else{
						return false;
					}
				}
			}else{
				return false;
			}
		}else if(GameSettingMng.iNowExitItem == 2){
			if(GameSettingMng.uTapNoHis >= GameSettingMng.uOpenTapExit03){
				if(!GameSettingMng.bExit03NewIconFlg){
					PlayerPrefs.SetInt("Exit03NewIcon",1);
					GameSettingMng.bExit03NewIconFlg = true;
					return true;
				}else{
					if(!GameSettingMng.bExitShop03NewIconFlg){
						return true;
					}else{
						return false;
					}
				}
			}else{
				return false;
			}
		}else if(GameSettingMng.iNowExitItem == 1){
			if(GameSettingMng.uTapNoHis >= GameSettingMng.uOpenTapExit02){
				if(!GameSettingMng.bExit02NewIconFlg){
					PlayerPrefs.SetInt("Exit02NewIcon",1);
					GameSettingMng.bExit02NewIconFlg = true;
					return true;
				}else{
					if(!GameSettingMng.bExitShop02NewIconFlg){
						return true;
					}else{
						return false;
					}
				}
			}else{
				return false;
			}
		}else if(GameSettingMng.iNowExitItem == 0){
			if(GameSettingMng.uTapNoHis >= GameSettingMng.uOpenTapExit01){
				if(!GameSettingMng.bExit01NewIconFlg){
					PlayerPrefs.SetInt("Exit01NewIcon",1);
					GameSettingMng.bExit01NewIconFlg = true;
					return true;
				}else{
					if(!GameSettingMng.bExitShop01NewIconFlg){
						return true;
					}else{
						return false;
					}
				}
			}else{
				return false;
			}
		}else{
			// An index outside 0–4 never marks an item as new.
			return false;
		}
	}

	/* =================================================
	* レビュー促進ポップアップ
	* ================================================= */
	public void callAppURL(string[] appName){
		// Only the first array element is read. Names not listed below are ignored.
		switch (appName[0]) {
		case "Review":
				// The review is recorded before the store page opens; Start checks "ReviewFlg"
				// later for the reward.
				this.gameObject.GetComponent<GameDataMng>().reviewComp(true,1);
			Application.OpenURL(GameSettingMng.AndroidReviewUrl);
			break;
		case "YokaiYashiki":
			Application.OpenURL(GameSettingMng.AndroidYokaiYashikiUrl);
			break;
		case "JapanDoll":
			Application.OpenURL(GameSettingMng.AndroidJapanDollUrl);
			break;
		case "WaraDoll":
			Application.OpenURL(GameSettingMng.AndroidWaraDollUrl);
			break;
		case "OnryoShrine":
			Application.OpenURL(GameSettingMng.AndroidOnryoShrineUrl);
			break;
		case "GhostHospital":
			Application.OpenURL(GameSettingMng.AndroidGhostHospitalUrl);
			break;
		default:
			break;
		}
	}

	/* =================================================
	* モンスター生成数
	* ================================================= */
	public int monsterAppearNo(){
		//前回終了時を呼ぶ
    		string sValue = PlayerPrefs.GetString("ApplicationQuitTime", null);

        	//前回終了時と時間の差を計算する
        	if (0 < sValue.Length) {
            		// The saved quit time is a tick count. The tick difference is divided by
            		// TicksPerSecond to get elapsed seconds.
            		Int64 previousTime = Convert.ToInt64(sValue);
            		Int64 endlessTime = System.DateTime.Now.Ticks;
			DateTime dt = DateTime.FromBinary(
			        Convert.ToInt64(sValue)
			    );

            		//前回終了時から差分を秒単位で求める(TimeSpanクラスは割り算使えないので)
            		Int64 timeDiff = (endlessTime - previousTime) / TimeSpan.TicksPerSecond;

			//差分がマイナス(ズルしてる)ならモンスター出現なし
			if(timeDiff < 0){
				// If the clock went backwards since the last quit, the stored enemies are dropped
				// and none are added.
				GameSettingMng.iDefeatMonstarHave = 0;
				return 0;
			}

            		//延べ時間を時に変換
            		int hour = (int)(timeDiff / 3600);

			//ざっこの結果格納用
			int mobNum = 0;
			
			// Adds one enemy per full hour away, up to the stored count, and saves what remains.
			// Example: 5 stored and 3 hours away gives 3 and leaves 2; 2 stored and 7 hours away
			// gives 2 and leaves 0.
			if(GameSettingMng.iDefeatMonstarHave > hour){
				mobNum = hour;
				GameSettingMng.iDefeatMonstarHave -= hour;
				PlayerPrefs.SetInt("DefeatMonstarHave", GameSettingMng.iDefeatMonstarHave);
				PlayerPrefs.Save();
			}else{
				mobNum = GameSettingMng.iDefeatMonstarHave;
				GameSettingMng.iDefeatMonstarHave = 0;
				PlayerPrefs.SetInt("DefeatMonstarHave", GameSettingMng.iDefeatMonstarHave);
				PlayerPrefs.Save();
			}

			//スコア更新
			GameSettingMng.uMonstarAtkNo += (ulong)mobNum;

			return mobNum;

        	}

		// With no saved quit time, no enemies are added and the stored count is left unchanged.
		return 0;
	}

	/* =================================================
	* 生成数初期化
	* ================================================= */
	ulong setStartMobNo(){

		//ゲーム中落ちざっこ数取得
		int mobNum = monsterAppearNo();

		//計算用生成数
		ulong firstMob2 = 0;

		// Keeps the count as it was before any offline reduction; changeStartMobNo measures its
		// reduction against this value.
		firstMob = GameSettingMng.uGenerateMobNo;

		// Each offline enemy reruns the reduction. The reduction is cumulative against firstMob,
		// so the value from the last pass is the total.
		if(mobNum > 0){

			for(int i = 1; i <= mobNum; i++){
				firstMob2 = changeStartMobNo();
			}

		}

		//全体生成数加算
		GameSettingMng.uGenerateMobNoAll += firstMob2;

		// Returns the starting count plus the total reduction; Start stores this as the new
		// generation count. Example: 1000 reduced to 351 gives 649 back and a result of 1649.
		return (firstMob + firstMob2);
	}

	/* =================================================
	* 生成数再計算
	* ================================================= */
	ulong changeStartMobNo(){
		//level 不定
		GameSettingMng.iMonstarLv = UnityEngine.Random.Range(1, GameSettingMng.iMonstarMaxLv + 1);
		// Draws a random level from 1 to iMonstarMaxLv, because Random.Range with int bounds
		// excludes the upper bound, and passes it to Monster.reduceMob before the reduction loop.
		Monster.reduceMob(GameSettingMng.iMonstarLv);

		//n回回ハンマーを振ったことにする
		for(int i = 1; i <= 10; i++){ 
			// Ten steps, each taking off the floor of count × fReducePer. Example: at a rate of
			// 0.1, 1000 goes to 900, 810, 729, 657 and on down to 351 after ten steps.
			uDamageNo = (ulong)System.Math.Floor(GameSettingMng.uGenerateMobNo * GameSettingMng.fReducePer);
			GameSettingMng.uGenerateMobNo -= uDamageNo;
		}
		// Measured from firstMob and not from this call's starting count, so repeated calls return
		// the running total.
		return(firstMob - GameSettingMng.uGenerateMobNo);

	}

	/* =================================================
	* 開始時
	* ================================================= */
	void Start () {
		//OPが終わってなければOPポップアップ
		if(PlayerPrefs.GetInt("OpFinish") != 1) {
	           // Until the opening story is finished, only its popup is shown. Otherwise tutorial
	           // step 0 shows the first tutorial popup and arrow.
	           GameObject goPopUpTutoCmtObj = MyMethod.setInstantiate("PopUpStoryOP");
	           MyMethod.setParrent(ref goPopUpTutoCmtObj, ref goUI, "Under");
	           goPopUpTutoCmtObj = null;
			}
		else{
			// Finds GameStatusMng through the "Manager" tag rather than through gsMng.
			if(GameObject.FindWithTag("Manager").GetComponent<GameStatusMng>().getPPTutorial() == 0){
				this.tutorialPopUp(1);//チュートリアル1番目表示
				this.tutoArrowDisplay(1);//チュートリアル1番目矢印付与
			}
		}

		//モンスター生成
		Invoke("generateMonstar", GameSettingMng.fGenerateMonstarInterval);

		//商品生成
		this.generateProduct();	

		//下の生成ざっこのアイコン
		goActMonstarIcon.SetActive(false);
		// Starts a one-second loop that keeps the enemy icon in step with bActMonstar.
		this.switchMonstarIcon();

		//背景設定
		this.setLockObj();
		// The locks are set before the background is rebuilt.
		this.setMainBg();

		//開始時敵増加数設定
		GameSettingMng.uGenerateMobNo = this.setStartMobNo();

		//ボーナスタイム残チェック
		this.remainBonusTimeJudge();

		//店画像更新
		goDruggableGame.GetComponent<GameShop>().labelChange();

		//左上表示ラベル更新
		goNowMobAddLabel.GetComponent<Label>().dispAddSecoundMob();

		//レビュー完了生成
		if(PlayerPrefs.GetInt("ReviewFlg") == 1){
			// When "ReviewFlg" is 1, shows the review-complete popup, records it through
			// reviewComp(true,2) and adds 300 to the generation count. This runs after
			// setStartMobNo has set the count, so the 300 is kept.
			GameObject goPopUpTutoCmtObj = MyMethod.setInstantiate("PopUpReviewComp");
			MyMethod.setParrent(ref goPopUpTutoCmtObj, ref goUI, "Under");

			this.gameObject.GetComponent<GameDataMng>().reviewComp(true,2);

			GameSettingMng.uGenerateMobNo += 300;
		}


	}

	/* =================================================
	* 更新
	* ================================================= */
	void Update () {
		// Runs every frame, but bonusTimeNow returns at once unless a bonus is active.
		this.bonusTimeNow();
	}

	/* =================================================
	* チュートリアルポップアップ表示
	* ================================================= */
	public void tutorialPopUp(int tutoNo){
		// Loads the prefab named "Tutorial" plus the step as two digits, for example step 1 gives
		// "Tutorial01". The field keeps only the latest popup for closeTutoPopUp.
		goTutoPopUpObj = MyMethod.setInstantiate("Tutorial" + tutoNo.ToString("00"));
		MyMethod.setParrent(ref goTutoPopUpObj, ref goUI, "Under");
	}

	/* =================================================
	* チュートリアルポップアップ閉じる
	* ================================================= */
	public void closeTutoPopUp(string[] stringArray){
		// Removes the popup shown by tutorialPopUp, then moves the tutorial on according to the
		// key in the first array element. Unknown keys only close the popup.
		Destroy(goTutoPopUpObj);
		goTutoPopUpObj = null;

		Resources.UnloadUnusedAssets();

		switch(stringArray[0]){
		case "tuto2":
			this.tutoArrowDisplay(21);

			break;
		case "tuto3":
			// The step is set to 3 before generateMonstar, which spawns nothing below step 3.
			gsMng.setPPTutorial(3);
			this.tutorialBuyBtnChange();

			GameObject goExit = GameObject.Find("Exit");
			goExit.GetComponent<BoxCollider> ().enabled = true;
			goExit.GetComponent<Exit>().generateMob();

			this.generateMonstar();
			break;
		case "tuto4":
			this.tutoArrowDisplay(4);
			// Lets the player tap the current enemy so the tutorial can continue.
			GameObject.FindWithTag("Enemy").transform.FindChild("Alice").gameObject.GetComponent<BoxCollider> ().enabled = true;
			break;
		case "tuto5":
			gsMng.setPPTutorial(5);
			this.tutorialBuyBtnChange();

			this.gameObject.transform.FindChild("ScrollArea/ScrollView").gameObject.GetComponent<ScrollReset>().tutorial06Scroll();

			this.tutoArrowDisplay(6);
			break;
		case "tuto7":
			gsMng.setPPTutorial(7);
			this.tutorialBuyBtnChange();

			this.tutoArrowDisplay(7);
			break;
		case "tuto8":
			// At step 8, generateMonstar also schedules itself again, which starts the normal
			// spawn loop.
			gsMng.setPPTutorial(8);
			this.tutorialBuyBtnChange();

			this.generateMonstar();
			break;
		default:
			break;
		}
	}

	/* =================================================
	* モンスター生成を15秒待
	* ================================================= */
	IEnumerator waitForGenerateMonster() {
        // Waits 15 seconds and then tries one spawn.
        yield return new WaitForSeconds(15.0f);
		this.generateMonstar();

	}

	/* =================================================
	* チュートリアル矢印
  	* ================================================= */
	public void tutoArrowDisplay(int tutoNo){
		// Creates the arrow prefab for the given step and parents it to that step's target. Steps
		// other than 1, 4, 6, 7, 21 and 22 create nothing. goTutoArrow keeps only the latest
		// arrow.
		switch(tutoNo){
		case 1:	//メインエリア
			goTutoArrow = MyMethod.setInstantiate("TutorialArrow01");
			goMainArea = this.gameObject.transform.FindChild("ScrollArea/ScrollView/DruggableGame/DruggableObj/MainArea").gameObject;
MyMethod.setParrent(ref goTutoArrow, ref goMainArea, "Under");
			goMainArea = null;

			break;
		case 4:	//敵
			goTutoArrow = MyMethod.setInstantiate("TutorialArrow04");
			GameObject goEnemy = GameObject.FindWithTag("Enemy");
			MyMethod.setParrent(ref goTutoArrow, ref goEnemy, "Under");
			goEnemy = null;

			//モブ叩けるように
			GameObject.FindWithTag("Enemy").transform.FindChild("Alice").gameObject.GetComponent<BoxCollider> ().enabled = true;

			break;
		case 6:	//サブエリア
			goTutoArrow = MyMethod.setInstantiate("TutorialArrow06");
			GameObject goSubArea = this.gameObject.transform.FindChild("ScrollArea/ScrollView/DruggableGame/DruggableObj/SubArea/sub02").gameObject;
			MyMethod.setParrent(ref goTutoArrow, ref goSubArea, "Under");
			goSubArea = null;

			break;
		case 7:	//たこやき
			goTutoArrow = MyMethod.setInstantiate("TutorialArrow07");
			GameObject goFooter = GameObject.FindWithTag("Footer");
			MyMethod.setParrent(ref goTutoArrow, ref goFooter, "Under");
			goFooter = null;

			break;
		case 21:	//扉
			goTutoArrow = MyMethod.setInstantiate("TutorialArrow02_1");
			GameObject goExitArea = this.gameObject.transform.FindChild("ScrollArea/ScrollView/DruggableGame/DruggableObj/SubArea/sub01").gameObject;
			MyMethod.setParrent(ref goTutoArrow, ref goExitArea, "Under");
			goExitArea = null;

			break;
		case 22:	//扉
			goTutoArrow = MyMethod.setInstantiate("goTutoArrow02_2");
			MyMethod.setParrent(ref goTutoArrow, ref goUI, "Under");

			break;
		default:	
			break;
		}
	}

	/* =================================================
	* チュートリアル矢印閉じる
  	* ================================================= */
	public void closeTutoArrow(){
		// Destroys only the arrow last stored by tutoArrowDisplay.
		Destroy(goTutoArrow);
		goTutoArrow = null;

		Resources.UnloadUnusedAssets();
	}

	/* =================================================
	* ボーナスタイム　次回発生時間設定
	* ================================================= */
	void nextBonusTimeSet(){
		//現在時刻
		Int64 tmpStartTime = System.DateTime.Now.Ticks;

		// Stored in whole seconds, not ticks; nextBonusTimeDisplay multiplies back by
		// TicksPerSecond.
		Int64 tmpStartTimeSeconds = tmpStartTime / TimeSpan.TicksPerSecond;	//秒単位に変換

		//次回ボーナスタイム時刻計算
		Int64 tmpStartTimeSecondsDiff = tmpStartTimeSeconds + (3600 * lBonusTimeInterval);

		// Saves now plus lBonusTimeInterval hours. Example: with the default of 3, that is now
		// plus 10800 seconds.
		PlayerPrefs.SetString(
	        "BonusEndTime",
	        tmpStartTimeSecondsDiff.ToString()
		);
	}

	//次回ボーナスタイム
	public void nextBonusTimeDisplay(){
		//次回ボーナスタイム文字変換
		string tmpStringBonusEndTime;

		//次回ボーナスタイム時刻計算
		DateTime dt = DateTime.FromBinary(
			Convert.ToInt64( PlayerPrefs.GetString("BonusEndTime")) * TimeSpan.TicksPerSecond
	    );
		// Shows the saved next-bonus time in the "NextTime" label, for example "2030/01/05 14:30".
		tmpStringBonusEndTime = dt.ToString("yyyy/MM/dd HH:mm");

		GameObject.Find("NextTime").GetComponent<UILabel>().text = tmpStringBonusEndTime;
	}

	//ボーナスタイム開始
	public void bonusTimeStart(){
		//ボーナスタイムモード開始
		GameSettingMng.bBonusFlg = true;

		//ボーナスタイム出現エフェクト
		goBonusEffect = MyMethod.setInstantiate("BoostEffect");
       		MyMethod.setParrent(ref goBonusEffect, ref goUI,Vector3.one,new Vector3(1,1,1), "Under");

		//増加数ラベルの色を変更
		uilNowMobAddLabel.color = new Color32(255,210,24,255);
		// The label turns gold and its scale tween runs during the bonus. A bonus that starts at
		// the full 180 seconds also schedules the next one; a resumed bonus does not.
		twsNowMobAddLabel.enabled = true;

		//新規開始の場合
		if(fBonusRemainTime == fBonusInitTime){
			//次回タイムを現在Time保存
			nextBonusTimeSet();
		}
	}

	//ボーナスモード中、毎フレーム実行
	public void bonusTimeNow(){
		// While the bonus runs, the multiplier is 1.5. Once the countdown reaches zero, it goes
		// back to 1, the timer resets to 180, the saved remainder is cleared, and the effect and
		// label style are removed.
		if(GameSettingMng.bBonusFlg){
			//増加数ラベルがなければ追加
			if(!this.bBonusLabelFlg){
				// Refreshes the added-per-second label while bBonusLabelFlg is false.
				goNowMobAddLabel.GetComponent<Label>().dispAddSecoundMob();
			}

			//ボーナスタイム残時間取得
			this.remainBonusTime();

			//ボーナス増加数
			GameSettingMng.dAddBonus = 1.5f;

			//時間が終わる場合
			if(fBonusRemainTime <= 0f){
				//ボーナス終了
				GameSettingMng.bBonusFlg = false;

				//等倍
				GameSettingMng.dAddBonus = 1f;

				//リセット
				fBonusRemainTime = fBonusInitTime;

				//減少数表示を元に戻す
				goNowMobAddLabel.GetComponent<Label>().dispAddSecoundMob();
				bBonusLabelFlg = false;

				//PlayerPrefsの残ボーナスタイムデータ空に
				PlayerPrefs.SetFloat("BonusRemainTime",0f);

				//エフェクトデストロイ
				Destroy(goBonusEffect);
				// Clears the field after Destroy so a later bonus starts with a fresh effect.
				goBonusEffect = null;
				Resources.UnloadUnusedAssets();

				//増加数ラベルの色を戻す
				uilNowMobAddLabel.color = new Color32(255,255,255,255);

				//増加数ラベルの色を元に戻す
				twsNowMobAddLabel.enabled = false;

			}

		}


	}

	//ボーナスタイム残時間
	public void remainBonusTime(){
		if(GameSettingMng.bBonusFlg){
			// Counts down by frame time, then splits the rest into minutes and seconds for
			// display.
			fBonusRemainTime -= Time.deltaTime;
			// Whole minutes and the leftover seconds. Example: 125.4 s gives 2 and 5.
			GameSettingMng.iBonusRemainMinutes = (int)(fBonusRemainTime / 60);
			GameSettingMng.iBonusRemainSeconds = (int)fBonusRemainTime - GameSettingMng.iBonusRemainMinutes * 60;
		}
	}

	//ゲームバックグラウンド時の処理
	public void GPMNGPause(){
		
		//ボーナスタイムの残り保存
		if(fBonusRemainTime != fBonusInitTime && fBonusRemainTime != 0){
			// Saves only a bonus in progress. A remainder of 180 means none has started, and 0
			// means it has already ended.
			PlayerPrefs.SetFloat("BonusRemainTime", fBonusRemainTime);
		}

	}


	//起動時　途中までのボーナスタイムフラグと、直前にボーナスタイムを終了してるか確認
	void remainBonusTimeJudge(){
		//前回のゲームで途中だった場合
		if(PlayerPrefs.GetFloat("BonusRemainTime") > 0){	//0じゃないならボーナス
			// A saved remainder above zero resumes the bonus from that point. Because the
			// remainder is then below 180, bonusTimeStart does not move the next bonus time.
			GameSettingMng.bBonusFlg = true;
			fBonusRemainTime = PlayerPrefs.GetFloat("BonusRemainTime");

			//直前にボーナスじゃない前提の回収漏れフラグのクリア
			this.gameObject.GetComponent<GameDataMng>().setPreBonusFlg(false);
			//ボーナスタイム開始
			this.bonusTimeStart();

			SoundManager.Instance.PlayBGM(SoundManager.GameBGM.BEH);
		}else if(PlayerPrefs.GetInt("PreBonusFlg") == 1){	//回収漏れフラグとり
			// With "PreBonusFlg" set, a full 180-second bonus starts and the flag is cleared.
			fBonusRemainTime = fBonusInitTime;

			//回収事前フラグのクリア
			this.gameObject.GetComponent<GameDataMng>().setPreBonusFlg(false);

			//ボーナスタイム開始
			this.bonusTimeStart();

			SoundManager.Instance.PlayBGM(SoundManager.GameBGM.BEH);

		}else{	//PlayerPrefsが0なら普通
			// No bonus: the timer is set back to 180 and the flag is cleared. All three branches
			// play the same BGM.
			GameSettingMng.bBonusFlg = false;
			fBonusRemainTime = fBonusInitTime;

			//回収事前フラグのクリア
			this.gameObject.GetComponent<GameDataMng>().setPreBonusFlg(false);

			SoundManager.Instance.PlayBGM(SoundManager.GameBGM.BEH);
		}
	}

	//背景フィギュア設定
	public void setMainBg(){

		//背景フィギュアが生成済みならDestroy
		if (GameObject.Find ("MainBg00(Clone)") != null) {
			// Removes any earlier background copy by its clone name so repeated calls keep only
			// one.
			Destroy (GameObject.Find ("MainBg00(Clone)"));
		}
		if (GameObject.Find ("MainBg01(Clone)") != null) {
			Destroy (GameObject.Find ("MainBg01(Clone)"));
		}
		if (GameObject.Find ("MainBg02(Clone)") != null) {
			Destroy (GameObject.Find ("MainBg02(Clone)"));
		}
		if (GameObject.Find ("MainBg03(Clone)") != null) {
			Destroy (GameObject.Find ("MainBg03(Clone)"));
		}
		if (GameObject.Find ("MainBg04(Clone)") != null) {
			Destroy (GameObject.Find ("MainBg04(Clone)"));
		}
		if (GameObject.Find ("MainBg05(Clone)") != null) {
			Destroy (GameObject.Find ("MainBg05(Clone)"));
		}

		GameObject goBg;
		//5番出口が開いてたらはってある

		//商品画像設定不要のため、Statusが2であるかどうかだけ確認

		if (PlayerPrefs.GetInt("ItemExit05") == 2){
			// Picks the highest exit whose status is 2, checking 05 down to 01. Example: 05 and 04
			// not at 2 but 03 at 2 gives MainBg03. If none is at 2, MainBg00 is used.
			goBg = MyMethod.setInstantiate("MainBg05");
		}else if(PlayerPrefs.GetInt("ItemExit04") == 2){
			goBg = MyMethod.setInstantiate("MainBg04");
		}else if(PlayerPrefs.GetInt("ItemExit03") == 2){
			goBg = MyMethod.setInstantiate("MainBg03");
		}else if(PlayerPrefs.GetInt("ItemExit02") == 2){
			goBg = MyMethod.setInstantiate("MainBg02");
		}else if(PlayerPrefs.GetInt("ItemExit01") == 2){
			goBg = MyMethod.setInstantiate("MainBg01");
		}else{
			goBg = MyMethod.setInstantiate("MainBg00");
		}

		// The background goes under the enemy parent, with "None" passed as the placement mode.
		MyMethod.setParrent(ref goBg, ref goParrentMonstarObj, "None");
	}

	// 背景セット
	public void setLockObj(){
		//初期化　ぜんぶ表示
		for(int i = 0; i < goBgLock.Length; i++){
			// Hides all locks first so any lock without a key stays hidden.
			goBgLock[i].SetActive(false);
		}

		// A key that is 0 or not yet saved shows the lock at the same index. Any other value hides
		// it.
		for(int i = 0; i < ppSetLock.Length; i++){
		//PP1かどうかで判断
			if(PlayerPrefs.GetInt(ppSetLock[i]) == 0){
				goBgLock[i].SetActive(true);
			}else{
				goBgLock[i].SetActive(false);
			}
		}
	} 

	/* =================================================
	* FadeIn出力
	* ================================================= */	
	protected void setFadeInOut()
	{
		// Adds a fade overlay to the UI and removes it 1.5 seconds later.
		goFadeTmp = MyMethod.setInstantiate("FadeIn");
		MyMethod.setParrent(ref goFadeTmp, ref goUI, Vector3.one, new Vector3(0, 0, 0), "Under");
		StartCoroutine ("waitForDestroy");
	}

	/* =================================================
	* FadeInを1.5秒後Destroy
	* ================================================= */	
	IEnumerator waitForDestroy() {
        // Only the overlay held in goFadeTmp when the wait ends is destroyed.
        yield return new WaitForSeconds(1.5f);
		Destroy (goFadeTmp);
	}

	/* =================================================
	* ストーリー表示
	* ================================================= */	
	public void setStory(string StoryName)
	{
		// Waits 1.5 seconds, the same as the fade overlay, before showing the story popup.
		StartCoroutine(waitForSetStory(StoryName));

	}

	/* =================================================
	* FadeInを1.5秒後ポップアップ
	* ================================================= */	
	IEnumerator waitForSetStory(string StoryName) {
        yield return new WaitForSeconds(1.5f);

		// "ProductNN" shows "PopUpStoryNN" for NN from 01 to 10. Other names show nothing.
		GameObject goTmp;
		switch(StoryName){
		case "Product01":
			goTmp = MyMethod.setInstantiate("PopUpStory01");
			MyMethod.setParrent(ref goTmp, ref goUI,Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product02":
			goTmp = MyMethod.setInstantiate("PopUpStory02");
			MyMethod.setParrent(ref goTmp, ref goUI,Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product03":
			goTmp = MyMethod.setInstantiate("PopUpStory03");
			MyMethod.setParrent(ref goTmp, ref goUI,Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product04":
			goTmp = MyMethod.setInstantiate("PopUpStory04");
			MyMethod.setParrent(ref goTmp, ref goUI,Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product05":
			goTmp = MyMethod.setInstantiate("PopUpStory05");
			MyMethod.setParrent(ref goTmp, ref goUI,Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product06":
			goTmp = MyMethod.setInstantiate("PopUpStory06");
			MyMethod.setParrent(ref goTmp, ref goUI,Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product07":
			goTmp = MyMethod.setInstantiate("PopUpStory07");
			MyMethod.setParrent(ref goTmp, ref goUI,Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product08":
			goTmp = MyMethod.setInstantiate("PopUpStory08");
			MyMethod.setParrent(ref goTmp, ref goUI,Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product09":
			goTmp = MyMethod.setInstantiate("PopUpStory09");
			MyMethod.setParrent(ref goTmp, ref goUI,Vector3.one, new Vector3(0,0,0), "Under");
			break;
		case "Product10":
			goTmp = MyMethod.setInstantiate("PopUpStory10");
			MyMethod.setParrent(ref goTmp, ref goUI,Vector3.one, new Vector3(0,0,0), "Under");
			break;
		default:
			break;
		}
	}

	/* =================================================
	* 敵生成
	* ================================================= */	
	void generateMonstar () {
		//これ以上でなくて　登場回数を見てる
		if(!GameSettingMng.bActMonstar && GameSettingMng.iMonstarMaxNo >= GameSettingMng.iMonstarNo
			 && gsMng.getPPTutorial() >= 3
		){
			//敵登場状態
			GameSettingMng.bActMonstar = true;

			//獲得したざっこ数
			GameSettingMng.uMonstarAtkNo++;

			//生成回数
			GameSettingMng.iMonstarNo++;

			//敵レベル設定
			GameSettingMng.iMonstarLv = UnityEngine.Random.Range(1, GameSettingMng.iMonstarMaxLv + 1);

			//敵レベルに合わせて　減少率を減らす
			Monster.reduceMob(GameSettingMng.iMonstarLv);

			//上下左右に生成
			goMonstar = goLvMonstars[GameSettingMng.iMonstarLv - 1];
			// The spawn runs only when no enemy is active, the spawn count is within iMonstarMaxNo
			// and the tutorial is at step 3 or later. The level is 1 to iMonstarMaxLv and picks
			// prefab level − 1.
			GameObject goMonstarTmp = MyMethod.setInstantiate(ref goMonstar);

			// Placed 200 units above the enemy parent's origin.
			MyMethod.setParrent(ref goMonstarTmp, ref goParrentMonstarObj, new Vector3(1f,1f,1f), new Vector3(0f,200f,0f), "Under");
			// At step 3 the enemy cannot be tapped until tutoArrowDisplay(4) or "tuto4" enables
			// its collider.
			if(gsMng.getPPTutorial() == 3){	
				goMonstarTmp.transform.FindChild("Alice").gameObject.GetComponent<BoxCollider> ().enabled = false;
			}else{
				goMonstarTmp.transform.FindChild("Alice").gameObject.GetComponent<BoxCollider> ().enabled = true;
			}

			//一番最初の敵包囲
			if(!gsMng.getFirstEnemy()){	
				// This check runs after the step check above, so whether the first enemy has been
				// met decides the collider state left in place.
				goMonstarTmp.transform.FindChild("Alice").gameObject.GetComponent<BoxCollider> ().enabled = false;
			}else{
				goMonstarTmp.transform.FindChild("Alice").gameObject.GetComponent<BoxCollider> ().enabled = true;
			}
		}

		// From step 8 on, each call draws a new interval between the min and max and schedules the
		// next call. Below step 8, the chain stops after this call.
		if(gsMng.getPPTutorial() >= 8){	
		GameSettingMng.fGenerateMonstarInterval = UnityEngine.Random.Range(GameSettingMng.fGenerateMonstarIntervalMin, GameSettingMng.fGenerateMonstarIntervalMax);

			this.goMonstar.transform.FindChild("Alice").gameObject.GetComponent<BoxCollider> ().enabled = true;

			//指定秒数毎に出現
			Invoke("generateMonstar", GameSettingMng.fGenerateMonstarInterval);
		}
	}

	/* =================================================
	* PlayerPrefs　敵のレベル5段階保持 ランダムに追加処理
	* ================================================= */	
	public void ppSaveMobLv(){
		//リスト個数が上限なら減らす
		if(appearMobLv.Count == 4){
			// Keeps at most four levels, dropping the oldest. Example: [2,3,1,4] plus 5 becomes
			// [3,1,4,5].
			appearMobLv.Remove(appearMobLv[0]);
		}

		appearMobLv.Add(GameSettingMng.iMonstarLv);

		// Writes one key per list entry, so with fewer than four entries the higher keys keep
		// their earlier values.
		if(appearMobLv.Count == 1){
			PlayerPrefs.SetInt("mobNo0", appearMobLv[0]);
		}

		if(appearMobLv.Count == 2){
			PlayerPrefs.SetInt("mobNo0", appearMobLv[0]);
			PlayerPrefs.SetInt("mobNo1", appearMobLv[1]);
		}

		if(appearMobLv.Count == 3){
			PlayerPrefs.SetInt("mobNo0", appearMobLv[0]);
			PlayerPrefs.SetInt("mobNo1", appearMobLv[1]);
			PlayerPrefs.SetInt("mobNo2", appearMobLv[2]);
		}

		if(appearMobLv.Count == 4){
			PlayerPrefs.SetInt("mobNo0", appearMobLv[0]);
			PlayerPrefs.SetInt("mobNo1", appearMobLv[1]);
			PlayerPrefs.SetInt("mobNo2", appearMobLv[2]);
			PlayerPrefs.SetInt("mobNo3", appearMobLv[3]);
		}
	}

	/* =================================================
	* 商品生成
	* ================================================= */	
	public void generateProduct()
	{
		//呪いの人形
		this.generateProductFor(
					GameSettingMng.iProduct01Max,
					(int)GameSettingMng.dItemProductHave01,
					goLvProducts[0],
					goParrentProductObjs[0]
		);

		//和人形
		this.generateProductFor(
					GameSettingMng.iProduct02Max,
					(int)GameSettingMng.dItemProductHave02,
					goLvProducts[1],
					goParrentProductObjs[1]
		);

		//怨霊の人形
		this.generateProductFor(
					GameSettingMng.iProduct03Max,
					(int)GameSettingMng.dItemProductHave03,
					goLvProducts[2],
					goParrentProductObjs[2]
		);

		// The owned count for each kind is cast to int, so any fraction is dropped before placing.
		this.generateProductFor(
					GameSettingMng.iProduct04Max,
					(int)GameSettingMng.dItemProductHave04,
					goLvProducts[3],
					goParrentProductObjs[3]
		);

		//線香
		this.generateProductFor(
					GameSettingMng.iProduct05Max,
					(int)GameSettingMng.dItemProductHave05,
					goLvProducts[4],
					goParrentProductObjs[4]
		);

		//五寸釘
		this.generateProductFor(
					GameSettingMng.iProduct06Max,
					(int)GameSettingMng.dItemProductHave06,
					goLvProducts[5],
					goParrentProductObjs[5]
		);

		//ろうそく
		this.generateProductFor(
					GameSettingMng.iProduct07Max,
					(int)GameSettingMng.dItemProductHave07,
					goLvProducts[6],
					goParrentProductObjs[6]
		);

		this.generateProductFor(
					GameSettingMng.iProduct08Max,
					(int)GameSettingMng.dItemProductHave08,
					goLvProducts[7],
					goParrentProductObjs[7]
		);

		//とそ
		this.generateProductFor(
					GameSettingMng.iProduct09Max,
					(int)GameSettingMng.dItemProductHave09,
					goLvProducts[8],
					goParrentProductObjs[8]
		);
		//おくりびと
		this.generateProductFor(
					GameSettingMng.iProduct10Max,
					(int)GameSettingMng.dItemProductHave10,
					goLvProducts[9],
					goParrentProductObjs[9]
		);

	}

	/* =================================================
	* 商品生成 共通処理
	* ================================================= */	
	void generateProductFor(int maxProductNo,int haveProductNo,GameObject generateObj,GameObject parrentObj){
		// Nothing is placed when none are owned.
		if(haveProductNo == 0){
			return;
		}

		// Places min(owned, max) copies with slot numbers from 1. Example: 7 owned with a max of 5
		// gives slots 1 to 5.
		if(maxProductNo >= haveProductNo){
			for(int i =1; i <= haveProductNo; i++){
				goProduct = generateObj;
				goParrentProductObj = parrentObj;
				GameObject goProductTmp = MyMethod.setInstantiate(ref goProduct);

				// Kinds 1, 2, 6, 7 and 9 have fixed slot layouts. The rest are all placed at the
				// parent's origin.
				if(generateObj == goLvProducts[0] ){	//呪いの人形
					this.pro1posChange(i,goProductTmp);
				}else if(generateObj == goLvProducts[1] ){	//和人形
					this.pro2posChange(i,goProductTmp);
				}else if(generateObj == goLvProducts[5] ){	//五寸釘
					this.pro6posChange(i,goProductTmp);
				}else if(generateObj == goLvProducts[6] ){	//蝋燭
					this.pro7posChange(i,goProductTmp);
				}else if(generateObj == goLvProducts[8] ){	//とそ
					this.pro9posChange(i,goProductTmp);
				}else{
					MyMethod.setParrent(ref goProductTmp, ref goParrentProductObj, Vector3.one, Vector3.zero, "Under");
				}
			}
		}else{
			// Same placement as above, capped at the maximum.
			for(int i =1; i <= maxProductNo; i++){
				goProduct = generateObj;
				goParrentProductObj = parrentObj;
				GameObject goProductTmp = MyMethod.setInstantiate(ref goProduct);

				if(generateObj == goLvProducts[0] ){	//呪いの人形
					this.pro1posChange(i,goProductTmp);
				}else if(generateObj == goLvProducts[1] ){	//和人形
					this.pro2posChange(i,goProductTmp);
				}else if(generateObj == goLvProducts[5] ){	//五寸釘
					this.pro6posChange(i,goProductTmp);
				}else if(generateObj == goLvProducts[6] ){	//蝋燭
					this.pro7posChange(i,goProductTmp);
				}else if(generateObj == goLvProducts[8] ){	//とそ
					this.pro9posChange(i,goProductTmp);
				}else{
					MyMethod.setParrent(ref goProductTmp, ref goParrentProductObj, Vector3.one, Vector3.zero, "Under");
				}
			}
		}
	}

	/* =================================================
	* アイテム位置変更 呪いの人形
	* ================================================= */	
	void pro1posChange(int no, GameObject obj){
		// Ten slots alternate right and left of the centre, moving outward. The even slots on the
		// right are drawn at depth 39.
		switch(no){
		case 1:
			tmpPos = new Vector3(-4f,-13f,0f);
			break;
		case 2:
			tmpPos = new Vector3(75f,-6f,0f);
			obj.GetComponent<UIWidget>().depth = 39;
			break;
		case 3:
			tmpPos = new Vector3(-88f,-6f,0f);
			break;
		case 4:
			tmpPos = new Vector3(154f,-13f,0f);
			obj.GetComponent<UIWidget>().depth = 39;
			break;
		case 5:
			tmpPos = new Vector3(-171f,-13f,0f);
			break;
		case 6:
			tmpPos = new Vector3(240f,-5f,0f);
			obj.GetComponent<UIWidget>().depth = 39;
			break;
		case 7:
			tmpPos = new Vector3(-255f,-5f,0f);
			break;
		case 8:
			tmpPos = new Vector3(325f,-5f,0f);
			obj.GetComponent<UIWidget>().depth = 39;
			break;
		case 9:
			tmpPos = new Vector3(-348f,-5f,0f);
			break;
		case 10:
			tmpPos = new Vector3(421f,-5f,0f);
			obj.GetComponent<UIWidget>().depth = 39;
			break;
		}
		MyMethod.setParrent(ref obj, ref goParrentProductObj, Vector3.one, tmpPos, "Under");
	}

	/* =================================================
	* アイテム位置変更 和人形
	* ================================================= */	
	void pro2posChange(int no, GameObject obj){
		// Random.Range(1, 4) with int bounds gives 1, 2 or 3 frames per second, so the dolls do
		// not animate in step.
		int tmpRand = UnityEngine.Random.Range(1, 4);
		obj.GetComponent<UISpriteAnimation>().framesPerSecond = tmpRand;
		// Five slots, center first and then outward; slots 2 and 3 are drawn at depth 39.
		switch(no){
		case 1:
			tmpPos = new Vector3(-14f,1f,0f);
			break;
		case 2:
			tmpPos = new Vector3(128f,13f,0f);
			obj.GetComponent<UIWidget>().depth = 39;
			break;
		case 3:
			tmpPos = new Vector3(-157f,13f,0f);
			obj.GetComponent<UIWidget>().depth = 39;
			break;
		case 4:
			tmpPos = new Vector3(287f,4f,0f);
			break;
		case 5:
			tmpPos = new Vector3(-321f,4f,0f);
			break;
		}
		MyMethod.setParrent(ref obj, ref goParrentProductObj, Vector3.one, tmpPos, "Under");
	}

	/* =================================================
	* アイテム位置変更 五寸釘
	* ================================================= */	
	void pro6posChange(int no, GameObject obj){
		// The random frame rate goes to the "Img" child's animation. The seven slots run left to
		// right, and even slots are at depth 39.
		int tmpRand = UnityEngine.Random.Range(1, 4);
		obj.transform.FindChild("Img").gameObject.GetComponent<UISpriteAnimation>().framesPerSecond = tmpRand;
		switch(no){
		case 1:		//1番目供養
			tmpPos = new Vector3(-289.9f,0f,0f);
			break;
		case 2:		//2番目供養
			tmpPos = new Vector3(-238.7f,0f,0f);
			obj.GetComponent<UIWidget>().depth = 39;
			break;
		case 3:		//1番目呪い
			tmpPos = new Vector3(-183.3f,0f,0f);
			break;
		case 4:		//2番目呪い
			tmpPos = new Vector3(-124.36f,0f,0f);
			obj.GetComponent<UIWidget>().depth = 39;
			break;
		case 5:		//1番目魔除け
			tmpPos = new Vector3(-65.7f,0f,0f);
			break;
		case 6:		//2番目魔除け
			tmpPos = new Vector3(-6.5f,0f,0f);
			obj.GetComponent<UIWidget>().depth = 39;
			break;
		case 7:		//1番目恨み
			tmpPos = new Vector3(52.6f,0f,0f);
			break;
		}
		MyMethod.setParrent(ref obj, ref goParrentProductObj, Vector3.one, tmpPos, "Under");
	}

	/* =================================================
	* アイテム位置変更 蝋燭
	* ================================================= */	
	void pro7posChange(int no, GameObject obj){
		// Each candle bobs in place: the tween's x stays at the slot's x while y moves from 0 to
		// 7.
		TweenPosition tp = obj.GetComponent<TweenPosition>();

		switch(no){
		case 1:		//1番目供養
			tmpPos = new Vector3(-253.3f,0f,0f);
			obj.GetComponent<UISprite>().spriteName = "production07a_1";
			obj.GetComponent<UISpriteAnimation>().namePrefix = "production07a_";
			// Slots 1 and 4 are turned 180° around y to face the other way. Odd slots use the "a"
			// sprite set and even slots the "b" set.
			obj.transform.rotation = Quaternion.Euler(0,180,0);
			tp.from.x = -253.3f;
			tp.to.x = -253.3f;
			tp.from.y = 0f;
			tp.to.y = 7f;
			break;
		case 2:		//2番目供養
			tmpPos = new Vector3(-126.2f,0f,0f);
			obj.GetComponent<UIWidget>().depth = 40;
			obj.GetComponent<UISprite>().spriteName = "production07b_1";
			obj.GetComponent<UISpriteAnimation>().namePrefix = "production07b_";
			tp.from.x = -126.2f;
			tp.to.x = -126.2f;
			tp.from.y = 0f;
			tp.to.y = 7f;
			break;
		case 3:		//1番目呪い
			tmpPos = new Vector3(93.5f,0f,0f);
			obj.GetComponent<UISprite>().spriteName = "production07a_1";
			obj.GetComponent<UISpriteAnimation>().namePrefix = "production07a_";
			tp.from.x = 93.5f;
			tp.to.x = 93.5f;
			tp.from.y = 0f;
			tp.to.y = 7f;
			break;
		case 4:		//2番目呪い
			tmpPos = new Vector3(189.1f,0f,0f);
			obj.GetComponent<UISprite>().spriteName = "production07b_1";
			obj.GetComponent<UISpriteAnimation>().namePrefix = "production07b_";
			obj.transform.rotation = Quaternion.Euler(0,180,0);
			obj.GetComponent<UIWidget>().depth = 40;
			tp.from.x = 189.1f;
			tp.to.x = 189.1f;
			tp.from.y = 0f;
			tp.to.y = 7f;
			break;
		case 5:		//1番目魔除け
			tmpPos = new Vector3(290.2f,0f,0f);
			obj.GetComponent<UISprite>().spriteName = "production07a_1";
			obj.GetComponent<UISpriteAnimation>().namePrefix = "production07a_";
			tp.from.x = 290.2f;
			tp.to.x = 290.2f;
			tp.from.y = 0f;
			tp.to.y = 7f;
			break;
		}

		// A random duration of 1–2 s and a delay of 0.1–1 s keep the candles out of step.
		tp.duration = UnityEngine.Random.Range(1f,2f);
		tp.delay = UnityEngine.Random.Range(0.1f,1f);

		MyMethod.setParrent(ref obj, ref goParrentProductObj, Vector3.one, tmpPos, "Under");
	}

	/* =================================================
	* アイテム位置変更 とそ
	* ================================================= */	
	void pro9posChange(int no, GameObject obj){
		// Five slots left to right, each with a random frame rate of 1 to 3.
		int tmpRand = UnityEngine.Random.Range(1, 4);
		obj.transform.FindChild("Img").gameObject.GetComponent<UISpriteAnimation>().framesPerSecond = tmpRand;
		switch(no){
		case 1:		//1番目供養
			tmpPos = new Vector3(-287.5f,0f,0f);
			break;
		case 2:		//2番目供養
			tmpPos = new Vector3(-159.1f,0f,0f);
			break;
		case 3:		//1番目呪い
			tmpPos = new Vector3(2.2f,0f,0f);
			break;
		case 4:		//2番目呪い
			tmpPos = new Vector3(163.2f,0f,0f);
			break;
		case 5:		//1番目魔除け
			tmpPos = new Vector3(297.1f,0f,0f);
			break;
		}
		MyMethod.setParrent(ref obj, ref goParrentProductObj, Vector3.one, tmpPos, "Under");
	}

	/* =================================================
	* 購入時の処理
	* ================================================= */	
	public void generateProductForBuy(string productType)
	{
		// "ProductNN" maps to index NN − 1 for the max, owned count, prefab and parent. Any other
		// string places nothing.
		switch(productType)
		{
		case "Product01":

			this.generateProductForBuyFor(
				GameSettingMng.iProduct01Max,
				(int)GameSettingMng.dItemProductHave01,
				goLvProducts[0],
				goParrentProductObjs[0]
			);
			break;
		case "Product02":
			this.generateProductForBuyFor(
				GameSettingMng.iProduct02Max,
				(int)GameSettingMng.dItemProductHave02,
				goLvProducts[1],
				goParrentProductObjs[1]
			);
			break;
		case "Product03":
			this.generateProductForBuyFor(
				GameSettingMng.iProduct03Max,
				(int)GameSettingMng.dItemProductHave03,
				goLvProducts[2],
				goParrentProductObjs[2]
			);
			break;
		case "Product04":
			this.generateProductForBuyFor(
				GameSettingMng.iProduct04Max,
				(int)GameSettingMng.dItemProductHave04,
				goLvProducts[3],
				goParrentProductObjs[3]
			);
			break;
		case "Product05":
			this.generateProductForBuyFor(
				GameSettingMng.iProduct05Max,
				(int)GameSettingMng.dItemProductHave05,
				goLvProducts[4],
				goParrentProductObjs[4]
			);
			break;
		case "Product06":
			this.generateProductForBuyFor(
				GameSettingMng.iProduct06Max,
				(int)GameSettingMng.dItemProductHave06,
				goLvProducts[5],
				goParrentProductObjs[5]
			);
			break;
		case "Product07":
			this.generateProductForBuyFor(
				GameSettingMng.iProduct07Max,
				(int)GameSettingMng.dItemProductHave07,
				goLvProducts[6],
				goParrentProductObjs[6]
			);
			break;
		case "Product08":
			this.generateProductForBuyFor(
				GameSettingMng.iProduct08Max,
				(int)GameSettingMng.dItemProductHave08,
				goLvProducts[7],
				goParrentProductObjs[7]
			);
			break;
		case "Product09":
			this.generateProductForBuyFor(
				GameSettingMng.iProduct09Max,
				(int)GameSettingMng.dItemProductHave09,
				goLvProducts[8],
				goParrentProductObjs[8]
			);
			break;
		case "Product10":
			this.generateProductForBuyFor(
				GameSettingMng.iProduct10Max,
				(int)GameSettingMng.dItemProductHave10,
				goLvProducts[9],
				goParrentProductObjs[9]
			);
			break;
		}
	}

	/* =================================================
	* 購入時の処理
	* ================================================= */	
	public void generateProductForBuyFor(int maxProductNo,int haveProductNo,GameObject generateObj,GameObject parrentObj){
		// Places a single new object while the count is within the maximum, so the last slot is
		// filled too. haveProductNo, as passed in, picks the slot position.
		if(maxProductNo >= haveProductNo){
			goProduct = generateObj;
			goParrentProductObj = parrentObj;
			GameObject goProductTmp = MyMethod.setInstantiate(ref goProduct);

			if(generateObj == goLvProducts[0] ){	//呪いの人形
				this.pro1posChange(haveProductNo,goProductTmp);
			}else if(generateObj == goLvProducts[1] ){	//和人形
				this.pro2posChange(haveProductNo,goProductTmp);
			}else if(generateObj == goLvProducts[5] ){	//五寸釘
				this.pro6posChange(haveProductNo,goProductTmp);
			}else if(generateObj == goLvProducts[6] ){	//蝋燭
				this.pro7posChange(haveProductNo,goProductTmp);
			}else if(generateObj == goLvProducts[8] ){	//とそ
				this.pro9posChange(haveProductNo,goProductTmp);
			}else{
				MyMethod.setParrent(ref goProductTmp, ref goParrentProductObj, Vector3.one, Vector3.zero, "Under");
			}
		}else{
			return;
		}
	}

	/* =================================================
	* 敵を生成するかどうかをアイコンで表示するため
	* ================================================= */	
	void switchMonstarIcon(){
		// Shows the icon while an enemy is active and hides it otherwise.
		if (GameSettingMng.bActMonstar){
		goActMonstarIcon.SetActive(true);
		} else if (!GameSettingMng.bActMonstar){
		goActMonstarIcon.SetActive(false);
		}
		// Runs again every second for as long as this component is active.
		Invoke("switchMonstarIcon", 1);
	}

}
