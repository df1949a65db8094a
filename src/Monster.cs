/*
 * Runs one monster from spawn to removal. It wanders by tweening to random points inside a
 * serialized rectangle. On a repeating Invoke timer it attacks, cutting
 * GameSettingMng.uGenerateMobNo by fReducePer and showing the loss on a floating label. It is
 * removed either by a tap through destryTapObj or by timing out through destryObj. On removal it
 * appends a total, or "GEKITAI" for a tap kill, to a history of at most four entries. It saves
 * that history and the spawn times to PlayerPrefs, plays the tutorial hooks, then destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;
using MyLibrary;

public class Monster : MonoBehaviour
{

	[HideInInspector]
	public bool bDepth = true;

	/// <summary>
	/// This value goes to MyMethod.getTwpDurationTime together with the start and end points to set
	/// the tween duration.
	/// </summary>
	float fMoveSpeed = 0.02f;

	//どこからどこまでを動くか
	bool bMovingFlg = false;
	//どのくらいの時間で到達するか
	float fDurationTime = 1f;
	//どのくらい間隔で動くか
	float fMoveInterval = 2f;
	[SerializeField]
	float fXPosMin;
	[SerializeField]
	float fXPosMax;
	[SerializeField]
	float fYPosMin;
	[SerializeField]
	float fYPosMax;
	TweenPosition twpObj;
	UISprite uisObj;

	UISpriteAnimation uisaObj;

	bool bMove;

	/// <summary>
	/// While true, Update stops re-sorting the depth, so the attack pose keeps the depth of 1000
	/// set in waitForAttackMob.
	/// </summary>
	bool bMonstarAttackFlg;

	/// <summary>
	/// Seconds since spawn, compared against GameSettingMng.fActiveMonstarTime in Update.
	/// </summary>
	float timevalue;

	public GameObject goAlice;
	public GameObject goDamageLabel;
	TweenPosition twpDamageLabel;
	TweenAlpha twaDamageLabel;

	UILabel lblDamageLabel;

	/// <summary>
	/// Total mobs this monster has reduced, summed in setMobMinus and turned into a short string on
	/// time-out.
	/// </summary>
	double dTotaldTmp = 0;

	//プレイヤーに記録
	//３こまで
	List<string> sTotalTmpList;
	/// <summary>
	/// Spawn times as DateTime.ToBinary strings, kept in slots 00 to 03.
	/// </summary>
	List<string> sAppearTimeList;

	/// <summary>
	/// One of these is set when removal starts, and they block a second removal.
	/// </summary>
	bool destroyUserFlg;
	bool destroySelfFlg;

	GameStatusMng gsMng;
	//破壊されるときのエフェクト
	public GameObject goParticleSelf;
	public GameObject goParticleUser;
	public GameObject goParticleAtkMob;

	void Awake ()
	{

		//ゲームに最初にリストを作成
		//トータル減少量３要素
		sTotalTmpList = new List<string> ();

		//トータル出現時間４要素
		sAppearTimeList = new List<string> ();


		twpObj = this.gameObject.GetComponent<TweenPosition> ();
		uisObj = goAlice.GetComponent<UISprite> ();

		uisaObj = goAlice.GetComponent<UISpriteAnimation> ();

		uisaObj.enabled = false;

		monsterMove ();
		// With an argument this only schedules, so the first attack comes one
		// fAttackMonstarInterval after spawn.
		attackMob (true);

		twpDamageLabel = goDamageLabel.GetComponent<TweenPosition> ();

		twaDamageLabel = goDamageLabel.GetComponent<TweenAlpha> ();

		lblDamageLabel = goDamageLabel.GetComponent<UILabel> ();

		goDamageLabel.SetActive (false);

		// Two-digit level, so level 3 gives the prefix "oyaji03Move_".
		uisaObj.namePrefix = "oyaji" + GameSettingMng.iMonstarLv.ToString ("00") + "Move_";
		uisaObj.enabled = true;

		gsMng = GameObject.FindWithTag ("Manager").GetComponent<GameStatusMng> ();

		//プレイヤープリファレンスから取得＆プレイヤープリファレンスを更新
		//プレイヤープリファレンスの数値を追加
		if (PlayerPrefs.HasKey ("ReduceTotalmob00")) {
			// Only keys that exist are added, so the list holds 0 to 4 entries in slot order.
			sTotalTmpList.Add (PlayerPrefs.GetString ("ReduceTotalmob00"));
		}
		if (PlayerPrefs.HasKey ("ReduceTotalmob01")) {
			sTotalTmpList.Add (PlayerPrefs.GetString ("ReduceTotalmob01"));
		}
		if (PlayerPrefs.HasKey ("ReduceTotalmob02")) {
			sTotalTmpList.Add (PlayerPrefs.GetString ("ReduceTotalmob02"));
		}
		if (PlayerPrefs.HasKey ("ReduceTotalmob03")) {
			sTotalTmpList.Add (PlayerPrefs.GetString ("ReduceTotalmob03"));
		}

		if (PlayerPrefs.HasKey ("AppearTime00")) {
			sAppearTimeList.Add (PlayerPrefs.GetString ("AppearTime00"));
		}
		if (PlayerPrefs.HasKey ("AppearTime01")) {
			sAppearTimeList.Add (PlayerPrefs.GetString ("AppearTime01"));
		}
		if (PlayerPrefs.HasKey ("AppearTime02")) {
			sAppearTimeList.Add (PlayerPrefs.GetString ("AppearTime02"));
		}
		if (PlayerPrefs.HasKey ("AppearTime03")) {
			sAppearTimeList.Add (PlayerPrefs.GetString ("AppearTime03"));
		}


		//プレイヤープリファレンスの数値が４を超えたらファーストの要素を削除
		if (sAppearTimeList.Count >= 4) {
			// This drops the oldest of four, so after the current time is added there are still at
			// most four.
			sAppearTimeList.Remove (sAppearTimeList [0]);
		}

		//今の時間を取得してプレイヤープリファレンスに入れて保存
		DateTime t = DateTime.Now;
		// ToBinary keeps the DateTimeKind, and listPPAppearTimeSet reads the value back with
		// DateTime.FromBinary.
		sAppearTimeList.Add (t.ToBinary().ToString());


	}

	void Start ()
	{
		if (!GameStatusMng.bStoryActiveFlg) {
			SoundManager.Instance.PlayBGM (SoundManager.GameBGM.MONSTER);
		}
	}

	void Update ()
	{
		if (!bMonstarAttackFlg) {
			// Lower on screen means a higher depth, so it draws in front. For example, y = 100
			// gives depth 400 and y = -100 gives 600.
			uisObj.depth = Mathf.RoundToInt (this.gameObject.transform.localPosition.y * -1 + 500);


		}
		timevalue += Time.deltaTime;
		// The flags stop a second removal. If the tutorial is below 8, destryObj returns and this
		// check fires again every frame.
		if (timevalue > GameSettingMng.fActiveMonstarTime && !destroySelfFlg && !destroyUserFlg) {
			destryObj ();
		}
	}



	public void stopMove ()
	{
		bMove = false;
	}

	public void monsterMove ()
	{
		// stopMove clears bMove at the end of this block, so each later call starts a new tween
		// from the current position.
		if (!bMove) {
			uisaObj.enabled = true;
			twpObj.enabled = true;

			bMove = true;
			float fToXPos = UnityEngine.Random.Range (fXPosMin, fXPosMax);
			// The Y pick runs 50 beyond each edge and is then clamped. With a range of 0 to 100, a
			// quarter of picks land exactly on 0 and a quarter exactly on 100.
			float fToYPos = UnityEngine.Random.Range (fYPosMin - 50, fYPosMax + 50);


			//範囲内にいる場合範囲内外にいる場合範囲内まで持って来る
			if (fYPosMin > fToYPos) {
				fToYPos = fYPosMin;
			} else if (fYPosMax < fToYPos) {
				fToYPos = fYPosMax;
			}

			twpObj.style = UITweener.Style.Once;
			twpObj.from = new Vector3 (transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
			twpObj.to = new Vector3 (fToXPos, fToYPos, 0);

			if (transform.localPosition.x < fToXPos) {
				// The sprite is mirrored about Y when the target lies to the right.
				goAlice.transform.rotation = Quaternion.Euler (0, 180f, 0);
			} else {
				goAlice.transform.rotation = Quaternion.Euler (0, 0, 0);
			}



			twpObj.duration = MyMethod.getTwpDurationTime(transform.localPosition.x,fToXPos,transform.localPosition.y,fToYPos,fMoveSpeed);

			// Playing from the beginning is needed because the same tween component is reused for
			// every move.
			twpObj.ResetToBeginning ();
			twpObj.Play ();

			stopMove ();
		}
	}

	public void attackMob (bool bFirst = true)
	{
		// This is false only when the shop and status flags are both set. In that case no next
		// attack is scheduled and the chain ends.
		if (!GameStatusMng.bShopActiveFlg || !GameStatusMng.bStatusActiveFlg) {

			Invoke ("attackMob", GameSettingMng.fAttackMonstarInterval);
		}
	}

	public void attackMob ()
	{
		if (!GameStatusMng.bShopActiveFlg || !GameStatusMng.bStatusActiveFlg) {
			// The next Invoke is scheduled at once, so the attack period does not include the
			// three seconds the coroutine takes.
			StartCoroutine ("waitForAttackMob");
			Invoke ("attackMob", GameSettingMng.fAttackMonstarInterval);
		}
	}

	IEnumerator waitForAttackMob ()
	{
		bMonstarAttackFlg = true;

		stopMove ();

		twpObj.enabled = false;
		uisaObj.enabled = false;
		// The attack pose is lifted above every wandering depth, since those are y * -1 + 500.
		uisObj.depth = 1000;

		uisObj.spriteName = "oyaji" + GameSettingMng.iMonstarLv.ToString ("00") + "_3";

		yield return new WaitForSeconds (.5f);

		uisObj.spriteName = "oyaji" + GameSettingMng.iMonstarLv.ToString ("00") + "_4";



		generateParticleAtk ();

		if (!GameStatusMng.bStoryActiveFlg) {

			//音
			SoundManager.Instance.PlaySE (5);
		}

		yield return new WaitForSeconds (1.5f);

		uisObj.spriteName = "oyaji" + GameSettingMng.iMonstarLv.ToString ("00") + "_0";



		//textの計算してテキストを入れて
		//数値を追加
		setMobMinus ();




		yield return new WaitForSeconds(1);
		goDamageLabel.SetActive(false);
		bMonstarAttackFlg = false;
		// The tutorial moves from step 3 to 4 only while the first-enemy marker is unset. Both
		// branches resume wandering.
		if(!gsMng.getFirstEnemy() && gsMng.getPPTutorial() == 3){
			GameObject.FindWithTag ("Manager").GetComponent<GamePlayMng>().tutorialPopUp(4);
			gsMng.setPPTutorial(4);
			monsterMove();
		}else{
			monsterMove();
		}


	}

	void setMobMinus(){
		//計算して戻って来るタイプ
		//小数点以下は切り捨てる
		if(!gsMng.getFirstEnemy()){
			// Before the first-enemy marker exists, the label shows a fixed -3 and no counters
			// change.
			lblDamageLabel.text = "-3";
		}else{
			// For example, 1000 mobs at 0.05 gives 50. The product is a float, so counts above
			// 16,777,216 are rounded before the floor is taken.
			double reducebiko = System.Math.Floor(GameSettingMng.uGenerateMobNo  * GameSettingMng.fReducePer);

			// The floor keeps the cast to ulong exact, and the result never exceeds the count when
			// fReducePer is at most 1.
			GameSettingMng.uGenerateMobNo -= (ulong)reducebiko;

			lblDamageLabel.text = "-" + Label.WithComma((ulong)reducebiko);

			//食べた量の追加
			GameSettingMng.uEatedMobNo +=  (ulong)reducebiko;

			//1モンスター叩き分を増やす
			dTotaldTmp += reducebiko;

		}
		// The label is shown and its alpha and position tweens restart. waitForAttackMob hides it
		// again after one second.
		goDamageLabel.SetActive (true);


		//アニメーション処理を呼び出す
		twaDamageLabel.ResetToBeginning ();
		twaDamageLabel.enabled = true;

		twpDamageLabel.ResetToBeginning ();
		twpDamageLabel.enabled = true;
	}

	public void destryTapObj ()
	{
		// Already being removed (by a tap or by the time-out): no second kill or removal.
		if (destroyUserFlg || destroySelfFlg) {
			return;
		}
		//I-03i
		SoundManager.Instance.PlaySE (0);
		//SEを再生する
		destroyUserFlg = true;
		// Only a tap kill counts toward uMonstarDestroyNo; a time-out clears the active monster
		// without counting.
		GameSettingMng.uMonstarDestroyNo++;
		//追加
		GameSettingMng.bActMonstar = false;
		GameSettingMng.iMonstarNo = 0;
		StartCoroutine ("waitForDestryObj");


	}

	public void destryObj ()
	{
		//チュートリアルがモンスター出現みたいになった時にはなくなるタイプ
		if(GameObject.FindWithTag("Manager").GetComponent<GameStatusMng>().getPPTutorial() >= 8){
			destroySelfFlg = true;
			GameSettingMng.bActMonstar = false;
			GameSettingMng.iMonstarNo = 0;
			StartCoroutine ("waitForDestryObj");
		}else{
			return;
		}


	}

	//プレイヤープリファレンスに保存する
	void listPPSet(){

		// Only as many slots as the list holds are written, so a slot beyond the count keeps its
		// stored value.
		if(sTotalTmpList.Count == 1){
			PlayerPrefs.SetString("ReduceTotalmob00",sTotalTmpList[0]);
		}else if(sTotalTmpList.Count == 2){
			PlayerPrefs.SetString("ReduceTotalmob00",sTotalTmpList[0]);
			PlayerPrefs.SetString("ReduceTotalmob01",sTotalTmpList[1]);
		}else if(sTotalTmpList.Count == 3){
			PlayerPrefs.SetString("ReduceTotalmob00",sTotalTmpList[0]);
			PlayerPrefs.SetString("ReduceTotalmob01",sTotalTmpList[1]);
			PlayerPrefs.SetString("ReduceTotalmob02",sTotalTmpList[2]);
		}else if(sTotalTmpList.Count == 4){
			PlayerPrefs.SetString("ReduceTotalmob00",sTotalTmpList[0]);
			PlayerPrefs.SetString("ReduceTotalmob01",sTotalTmpList[1]);
			PlayerPrefs.SetString("ReduceTotalmob02",sTotalTmpList[2]);
			PlayerPrefs.SetString("ReduceTotalmob03",sTotalTmpList[3]);
		}

		PlayerPrefs.Save();
	}

	void listPPAppearTimeSet(){

		// Each stored string is also read back through Convert.ToInt64. A value that is not an
		// Int64 string throws there, before PlayerPrefs.Save.
		if(sAppearTimeList.Count == 1){
			PlayerPrefs.SetString("AppearTime00",sAppearTimeList[0]);
			DateTime timeone = DateTime.FromBinary(Convert.ToInt64(sAppearTimeList[0]));
		}else if(sAppearTimeList.Count == 2){
			PlayerPrefs.SetString("AppearTime00",sAppearTimeList[0]);
			PlayerPrefs.SetString("AppearTime01",sAppearTimeList[1]);
			DateTime timeone = DateTime.FromBinary(Convert.ToInt64(sAppearTimeList[0]));
			DateTime timetwo = DateTime.FromBinary(Convert.ToInt64(sAppearTimeList[1]));
		}else if(sAppearTimeList.Count == 3){
			PlayerPrefs.SetString("AppearTime00",sAppearTimeList[0]);
			PlayerPrefs.SetString("AppearTime01",sAppearTimeList[1]);
			PlayerPrefs.SetString("AppearTime02",sAppearTimeList[2]);
			DateTime timeone = DateTime.FromBinary(Convert.ToInt64(sAppearTimeList[0]));
			DateTime timetwo = DateTime.FromBinary(Convert.ToInt64(sAppearTimeList[1]));
			DateTime timethree = DateTime.FromBinary(Convert.ToInt64(sAppearTimeList[2]));
		}else if(sAppearTimeList.Count == 4){
			PlayerPrefs.SetString("AppearTime00",sAppearTimeList[0]);
			PlayerPrefs.SetString("AppearTime01",sAppearTimeList[1]);
			PlayerPrefs.SetString("AppearTime02",sAppearTimeList[2]);
			PlayerPrefs.SetString("AppearTime03",sAppearTimeList[3]);
			DateTime timeone = DateTime.FromBinary(Convert.ToInt64(sAppearTimeList[0]));
			DateTime timetwo = DateTime.FromBinary(Convert.ToInt64(sAppearTimeList[1]));
			DateTime timethree = DateTime.FromBinary(Convert.ToInt64(sAppearTimeList[2]));
			DateTime timefour = DateTime.FromBinary(Convert.ToInt64(sAppearTimeList[3]));
		}
		PlayerPrefs.Save();
	}




	IEnumerator waitForDestryObj ()
	{
		twpObj.enabled = false;
		uisaObj.enabled = false;
		uisObj.spriteName = "oyaji" + GameSettingMng.iMonstarLv.ToString ("00") + "_0";

		generateParticle ();

		uisObj.depth = 1000;
		goAlice.GetComponent<TweenAlpha> ().enabled = true;
		goAlice.GetComponent<TweenScale> ().enabled = true;
		yield return new WaitForSeconds (1.5f);

		//プレイヤープリファレンスから取得＆プレイヤープリファレンスを更新
		//プレイヤープリファレンスの数値を追加

		//プレイヤープリファレンスの数値が３を超えたらファーストの要素を削除
		if (sTotalTmpList.Count >= 4) {
			// Trims the list to three before the new entry, so four slots are saved at most.
			sTotalTmpList.Remove (sTotalTmpList [0]);
		}

		//消す場合
		if(destroySelfFlg){
			// Every branch below keeps the leading digits and adds a letter. For example, 12345678
			// has 8 characters and becomes "12345678D", 123456789 becomes "1O", 1234567890 becomes
			// "12O" and 1234567890123 becomes "1C".
			string sChangeDFromS = dTotaldTmp.ToString ();
			int iCharCount = sChangeDFromS.Length;

			//Dでいい場合
			if (iCharCount < 9) {
				sTotalTmpList.Add (sChangeDFromS + "D");

			} else {
				//文字数が戻って来る
				//小数点以下は切り捨てる
				//OでいいObillion
				string sChangeTmp;
				if (iCharCount == 9) {
					sChangeTmp = sChangeDFromS.Substring (0, 1) + "O";


				} else if (iCharCount == 10) {
					sChangeTmp = sChangeDFromS.Substring (0, 2) + "O";


				} else if (iCharCount == 11) {
					sChangeTmp = sChangeDFromS.Substring (0, 3) + "O";

				} else if (iCharCount == 12) {
					sChangeTmp = sChangeDFromS.Substring (0, 4) + "O";


				} else if (iCharCount == 13) {
					sChangeTmp = sChangeDFromS.Substring (0, 1) + "C";
				} else if (iCharCount == 14) {
					sChangeTmp = sChangeDFromS.Substring (0, 2) + "C";

				} else if (iCharCount == 15) {
					sChangeTmp = sChangeDFromS.Substring (0, 3) + "C";

				} else if (iCharCount == 16) {
					sChangeTmp = sChangeDFromS.Substring (0, 4) + "C";

				} else if (iCharCount > 16) {
					sChangeTmp = sChangeDFromS.Substring (0, 4) + "X";

				} else {
					sChangeTmp = dTotaldTmp.ToString ();
				}

				sTotalTmpList.Add (sChangeTmp);
			}

		}

		//プレイヤーが倒した場合
		if (destroyUserFlg) {
			// A tap kill records "GEKITAI" instead of an amount and resets the running total.
			dTotaldTmp = 0;
			sTotalTmpList.Add ("GEKITAI");
		}

		//ゲームを終了するときはタップしたときだけ
		//Saveする
		//プレイヤープリファレンスに保存する
		listPPSet ();

		listPPAppearTimeSet ();



		// Looks up the object named "UI Root" and calls ppSaveMobLv on its GamePlayMng; that
		// object must exist when any monster is removed.
		GameObject.Find ("UI Root").GetComponent<GamePlayMng> ().ppSaveMobLv ();



		PlayerPrefs.Save ();

		// The GamePlayMng is taken from the same Manager-tagged object as gsMng. Step 4 shows
		// popup 5 and sets the first-enemy marker.
		if (gsMng.GetComponent<GameStatusMng> ().getPPTutorial () == 4) {
			gsMng.GetComponent<GamePlayMng> ().tutorialPopUp (5);
			gsMng.GetComponent<GameStatusMng> ().setFirstEnemy ();

		}
		//停止音

		if (!GameStatusMng.bStoryActiveFlg) {
			SoundManager.Instance.PlaySE (2);
			SoundManager.Instance.PlayBGM (SoundManager.GameBGM.BEH);
		}

		// The object is destroyed last, after every save, so nothing in this coroutine runs on a
		// destroyed object.
		Destroy (this.gameObject);
	}

	//減少割合
	//微調整済
	public static void reduceMob (int iMonstarLv)
	{

		// Levels 1 to 11 each pick their own rate. Any other level leaves fReducePer at whatever
		// it was before.
		switch (iMonstarLv) {
		case 1:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv01;
			break;
		case 2:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv02;
			break;
		case 3:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv03;
			break;
		case 4:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv04;
			break;
		case 5:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv05;
			break;
		case 6:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv06;
			break;
		case 7:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv07;
			break;
		case 8:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv08;
			break;
		case 9:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv09;
			break;
		case 10:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv10;
			break;
		case 11:
			GameSettingMng.fReducePer = GameSettingMng.fReducePerLv11;
			break;
		default:
			break;
		}


	}

	private void generateParticle(){
		// No removal particles while a story, the shop or the status panel is active.
		if (GameStatusMng.bStoryActiveFlg || GameStatusMng.bShopActiveFlg||GameStatusMng.bStatusActiveFlg)   {
			return;
		}

		//ユーザー叩きだったら
		if(destroyUserFlg && !destroySelfFlg){
			//追加
			goParticleUser.SetActive(true);
			// A looping system gets added components named for auto-stop and auto-destruct. A
			// non-looping system is only activated.
			ParticleSystem particleSystem = goParticleUser.GetComponent<ParticleSystem>();
			// Additional effects
			if( particleSystem != null && particleSystem.loop )
			{
				particleSystem.gameObject.AddComponent<CFX_AutoStopLoopedEffect>();
				particleSystem.gameObject.AddComponent<CFX_AutoDestructShuriken>();
			}
		}else if(!destroyUserFlg && destroySelfFlg){
			//追加
			goParticleSelf.SetActive(true);
			ParticleSystem particleSystem = goParticleSelf.GetComponent<ParticleSystem>();
			// Additional effects
			if( particleSystem != null && particleSystem.loop )
			{
				particleSystem.gameObject.AddComponent<CFX_AutoStopLoopedEffect>();
				particleSystem.gameObject.AddComponent<CFX_AutoDestructShuriken>();
			}
		}

	}

	private void generateParticleAtk(){
		if (GameStatusMng.bStoryActiveFlg || GameStatusMng.bShopActiveFlg||GameStatusMng.bStatusActiveFlg)   {
			return;
		}

		// Unlike the removal particles, the attack particle is replayed explicitly each time.
		goParticleAtkMob.SetActive (true);
		ParticleSystem newParticleSystem = goParticleAtkMob.GetComponent<ParticleSystem> ();
		newParticleSystem.Play ();

	}
}
