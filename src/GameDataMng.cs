/*
 * Moves the game's state between GameSettingMng's static fields and PlayerPrefs and drives the
 * per-second income. saveDataRead fills the fields from saved strings, and any missing or
 * unparsable value reads as 0. saveDataWrite is its mirror and runs from saveGame on pause or
 * quit. Counts are stored as invariant-culture strings rather than ints, so ulong and double
 * values keep their full range. Start begins a self-rescheduling addSecoundMob loop, and Update
 * redraws NumbersSprite only when the count changes.
 */
using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Keeps the game's data in PlayerPrefs: puts it back into GameSettingMng at start, saves it when
/// the app pauses or quits, adds the per-second income and shows the count.
/// </summary>
public class GameDataMng : MonoBehaviour {

	public NumbersSprite nsGenerateMobNo;	// 生成数表示

	/// <summary>
	/// Fraction not yet added, carried between calls: a rate of 0.5 adds 0, then 1, then 0, and so
	/// on.
	/// </summary>
	private double dAddMobRemain;			// 毎秒加算の端数
	private ulong uDispMobNo;				// 表示中の生成数
	/// <summary>
	/// False until the first Update, so the count is drawn once even when it equals the initial
	/// uDispMobNo of 0.
	/// </summary>
	private bool bDispFlg;					// 表示済フラグ

	//商品番号
	private static string[] strProductNo = {"01","02","03","04","05","06","07","08","09","10"};
	//猫じゃらし番号
	private static string[] strExitNo = {"01","02","03","04","05"};

	void Start () {
		//毎秒加算開始
		Invoke("addSecoundMob", 1f);
	}

	void Update () {
		//生成数が変わったら表示更新
		if(!bDispFlg || uDispMobNo != GameSettingMng.uGenerateMobNo) {
			uDispMobNo = GameSettingMng.uGenerateMobNo;
			nsGenerateMobNo.setNumber(Label.WithComma(uDispMobNo));
			bDispFlg = true;
		}
	}

	/* =================================================
	* 毎秒の生成数加算 (ボーナス倍率込み、端数は持ち越し)
	* ================================================= */
	void addSecoundMob () {
		// Example: a rate of 2.5 with bonus 2 adds 5.0; with 0.3 left over, the sum is 5.3, which
		// gives uAdd 5 and keeps 0.3.
		dAddMobRemain += GameSettingMng.dAddSecoundMob * GameSettingMng.dAddBonus;
		ulong uAdd = (ulong)dAddMobRemain;
		dAddMobRemain -= uAdd;

		// Both totals grow here, but ItemPopUp's purchases subtract only from uGenerateMobNo.
		GameSettingMng.uGenerateMobNo += uAdd;
		GameSettingMng.uGenerateMobNoAll += uAdd;

		// Each call schedules the next one a second later, so the chain started by Start keeps
		// running from here.
		Invoke("addSecoundMob", 1f);
	}

	/* =================================================
	* セーブデータ読込
	* ================================================= */
	public static void saveDataRead () {
		//生成数
		GameSettingMng.uGenerateMobNo = getPPUlong("GenerateMobNo");
		GameSettingMng.uGenerateMobNoAll = getPPUlong("GenerateMobNoAll");
		GameSettingMng.dAddSecoundMob = getPPDouble("AddSecoundMob");

		//所持商品
		for(int i = 0; i < strProductNo.Length; i++) {
			// Index 2 reads key ItemProductHave03 into dItemProductHave03; each entry of
			// strProductNo must name an existing public static field, or GetField yields null and
			// SetValue throws.
			typeof(GameSettingMng).GetField("dItemProductHave" + strProductNo[i]).SetValue(null, getPPDouble("ItemProductHave" + strProductNo[i]));
		}

		//履歴
		GameSettingMng.uTapNoHis = getPPUlong("TapNoHis");
		GameSettingMng.uTapMobNoHis = getPPUlong("TapMobNoHis");
		GameSettingMng.uMonstarAtkNo = getPPUlong("MonstarAtkNo");
		GameSettingMng.uMonstarDestroyNo = getPPUlong("MonstarDestroyNo");
		GameSettingMng.uEatedMobNo = getPPUlong("EatedMobNo");
		GameSettingMng.iDefeatMonstarHave = PlayerPrefs.GetInt("DefeatMonstarHave");

		//新アイテムアイコン
		for(int i = 0; i < strExitNo.Length; i++) {
			// Flags are saved as 1 or 0; any other value, including an absent key, reads back as
			// false.
			typeof(GameSettingMng).GetField("bExit" + strExitNo[i] + "NewIconFlg").SetValue(null, PlayerPrefs.GetInt("Exit" + strExitNo[i] + "NewIcon") == 1);
			typeof(GameSettingMng).GetField("bExitShop" + strExitNo[i] + "NewIconFlg").SetValue(null, PlayerPrefs.GetInt("ExitShop" + strExitNo[i] + "NewIcon") == 1);
		}

		//最大表示数
		Exit.changeMaxMobNo();
	}

	/* =================================================
	* セーブデータ書込
	* ================================================= */
	void saveDataWrite () {
		//生成数
		PlayerPrefs.SetString("GenerateMobNo", GameSettingMng.uGenerateMobNo.ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.SetString("GenerateMobNoAll", GameSettingMng.uGenerateMobNoAll.ToString(CultureInfo.InvariantCulture));
		// The round-trip format "R" writes enough digits for getPPDouble to parse back the same
		// double.
		PlayerPrefs.SetString("AddSecoundMob", GameSettingMng.dAddSecoundMob.ToString("R", CultureInfo.InvariantCulture));

		//所持商品
		for(int i = 0; i < strProductNo.Length; i++) {
			double dHave = (double)typeof(GameSettingMng).GetField("dItemProductHave" + strProductNo[i]).GetValue(null);
			PlayerPrefs.SetString("ItemProductHave" + strProductNo[i], dHave.ToString("R", CultureInfo.InvariantCulture));
		}

		//履歴
		PlayerPrefs.SetString("TapNoHis", GameSettingMng.uTapNoHis.ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.SetString("TapMobNoHis", GameSettingMng.uTapMobNoHis.ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.SetString("MonstarAtkNo", GameSettingMng.uMonstarAtkNo.ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.SetString("MonstarDestroyNo", GameSettingMng.uMonstarDestroyNo.ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.SetString("EatedMobNo", GameSettingMng.uEatedMobNo.ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.SetInt("DefeatMonstarHave", GameSettingMng.iDefeatMonstarHave);

		//新アイテムアイコン
		for(int i = 0; i < strExitNo.Length; i++) {
			bool bNewIcon = (bool)typeof(GameSettingMng).GetField("bExit" + strExitNo[i] + "NewIconFlg").GetValue(null);
			bool bShopIcon = (bool)typeof(GameSettingMng).GetField("bExitShop" + strExitNo[i] + "NewIconFlg").GetValue(null);
			PlayerPrefs.SetInt("Exit" + strExitNo[i] + "NewIcon", bNewIcon ? 1 : 0);
			PlayerPrefs.SetInt("ExitShop" + strExitNo[i] + "NewIcon", bShopIcon ? 1 : 0);
		}
	}

	/* =================================================
	* レビュー進捗 (1:ストア表示済 2:報酬済)
	* ================================================= */
	public void reviewComp (bool Flg, int iStep) {
		//進めるだけで戻さない (報酬は1回)
		if(Flg && PlayerPrefs.GetInt("ReviewFlg") < iStep) {
			// ReviewFlg only moves forward: saved 1 with iStep 2 becomes 2, while a later call
			// with iStep 1 changes nothing.
			PlayerPrefs.SetInt("ReviewFlg", iStep);
			PlayerPrefs.Save();
		}
	}

	/* =================================================
	* ボーナス回収漏れフラグ
	* ================================================= */
	public void setPreBonusFlg (bool Flg) {
		// Not flushed here; the next PlayerPrefs.Save, such as the one in saveGame, writes it.
		PlayerPrefs.SetInt("PreBonusFlg", Flg ? 1 : 0);
	}

	/* =================================================
	* バックグラウンド・終了時に保存
	* ================================================= */
	void OnApplicationPause (bool pauseStatus) {
		if(pauseStatus) {
			saveGame();
		}
	}

	void OnApplicationQuit () {
		saveGame();
	}

	void saveGame () {
		// Data fields are written first, then GamePlayMng and GameStatusMng store their pause
		// state, then one Save flushes all of it.
		saveDataWrite();

		//ボーナスタイムの残り
		this.gameObject.GetComponent<GamePlayMng>().GPMNGPause();

		//チュートリアルが終わっていれば終了時刻
		if(!this.gameObject.GetComponent<GameStatusMng>().GSMNGPause()) {
			// Stored as DateTime ticks in invariant form, and skipped when GSMNGPause returns
			// true.
			PlayerPrefs.SetString("ApplicationQuitTime", DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture));
		}
		PlayerPrefs.Save();
	}

	/* =================================================
	* PlayerPrefsの文字列を数値に (なければ0)
	* ================================================= */
	static ulong getPPUlong (string key) {
		ulong uTmp;
		// The empty string of an absent key fails the parse, so a first launch gives 0;
		// non-numeric or out-of-range text also gives 0.
		if(ulong.TryParse(PlayerPrefs.GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out uTmp)) {
			return uTmp;
		}
		return 0;
	}

	static double getPPDouble (string key) {
		double dTmp;
		// Float style with the invariant culture accepts the "R" strings written by saveDataWrite,
		// exponent forms included.
		if(double.TryParse(PlayerPrefs.GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out dTmp)) {
			return dTmp;
		}
		return 0;
	}
}
