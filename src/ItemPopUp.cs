/*
 * Runs one shop pop-up. labelChange stores the item name, takes its two-digit number from the last
 * two characters and fills the labels, and buyItem dispatches on whether the name starts with
 * Exit. Settings are read and written by reflection on names built from the item name, so only
 * names with matching GameSettingMng fields work. A product purchase spends the count, raises the
 * owned count and the income, and refreshes shelf, header and pop-up. An exit item is unlocked by
 * tap count and stored in PlayerPrefs as 2. Both paths can advance the tutorial.
 */
using UnityEngine;

/// <summary>
/// The shop pop-up for one item: a product ("Product01".."Product10") is bought for its price, an
/// exit ("Exit01".."Exit05") is got free once its tap count is reached. Also takes the tutorial
/// steps that a purchase moves on.
/// </summary>
public class ItemPopUp : MonoBehaviour {

	private UILabel uilName;		// 名前
	private UILabel uilPrice;		// 値段 or 開放条件
	private UILabel uilHave;		// 所持数
	private UILabel uilMessage;		// メッセージ
	private string strItemName;		// 表示中のアイテム
	private string strItemNo;		// "01"～"10"
	private GameObject goManager;	// UI Root
	private GamePlayMng gpMng;
	private GameStatusMng gsMng;

	/// <summary>
	/// Labels and managers are looked up once here; labelChange writes to them, so it must not run
	/// before Awake.
	/// </summary>
	void Awake () {
		uilName = this.gameObject.transform.FindChild("NameLabel").gameObject.GetComponent<UILabel>();
		uilPrice = this.gameObject.transform.FindChild("PriceLabel").gameObject.GetComponent<UILabel>();
		uilHave = this.gameObject.transform.FindChild("HaveLabel").gameObject.GetComponent<UILabel>();
		uilMessage = this.gameObject.transform.FindChild("MessageLabel").gameObject.GetComponent<UILabel>();

		goManager = GameObject.FindWithTag("Manager");
		gpMng = goManager.GetComponent<GamePlayMng>();
		gsMng = goManager.GetComponent<GameStatusMng>();
	}

	/* =================================================
	* アイテム表示
	* ================================================= */
	public void labelChange (string itemName) {
		strItemName = itemName;
		// "Product03" gives "03" and "Exit05" gives "05"; a name shorter than two characters makes
		// Substring throw.
		strItemNo = itemName.Substring(itemName.Length - 2);

		//ショップ表示中
		GameStatusMng.bShopActiveFlg = true;

		uilName.text = itemName;
		uilMessage.text = "";

		if(isExit()) {
			// For Exit02 with 120 taps, the price label shows 120 against the required 300.
			uilPrice.text = "タップ" + Label.WithComma(GameSettingMng.uTapNoHis) + " / " + Label.WithComma((ulong)getSetting("uOpenTapExit" + strItemNo)) + "回で開放";
			// A PlayerPrefs value of 2 marks an owned exit item, the same value buyExit writes.
			uilHave.text = (PlayerPrefs.GetInt("ItemExit" + strItemNo) == 2) ? "入手済み" : "未入手";

			//ショップで見たので新アイテムアイコン確認済
			setSetting("bExitShop" + strItemNo + "NewIconFlg", true);
			PlayerPrefs.SetInt("ExitShop" + strItemNo + "NewIcon", 1);
			PlayerPrefs.Save();
			gpMng.newItemIconChange(gpMng.jadgeNextExitItem());
		} else {
			uilPrice.text = Label.WithComma((ulong)getSetting("u" + itemName + "Price"));
			// The field is unboxed as double first and then cast to ulong; unboxing straight to
			// ulong would throw.
			uilHave.text = Label.WithComma((ulong)(double)getSetting("dItemProductHave" + strItemNo));
		}
	}

	/* =================================================
	* 購入ボタン
	* ================================================= */
	public void buyItem () {
		if(isExit()) {
			buyExit();
		} else {
			buyProduct();
		}
	}

	/* =================================================
	* 商品購入
	* ================================================= */
	void buyProduct () {
		ulong uPrice = (ulong)getSetting("u" + strItemName + "Price");

		//足りなければ買えない
		if(GameSettingMng.uGenerateMobNo < uPrice) {
			uilMessage.text = "ダビング数が足りません";
			return;
		}
		// The check above keeps this ulong subtraction from wrapping below zero.
		GameSettingMng.uGenerateMobNo -= uPrice;

		//所持数と毎秒増加数
		double dHave = (double)getSetting("dItemProductHave" + strItemNo) + 1;
		setSetting("dItemProductHave" + strItemNo, dHave);
		GameSettingMng.dAddSecoundMob += (double)getSetting("d" + strItemName + "AddSecoundMob");
		// Called after the income changes, so the display cap follows the new income.
		Exit.changeMaxMobNo();

		//背景ロック用
		PlayerPrefs.SetInt("ItemProduct" + strItemNo, 1);

		//棚に並べて、棚ラベルと毎秒ラベル更新
		gpMng.generateProductForBuy(strItemName);
		goManager.transform.FindChild("ScrollArea/ScrollView/DruggableGame").gameObject.GetComponent<GameShop>().labelChange();
		GameObject.Find("UI").transform.FindChild("Header/Label_NowMobAdd").gameObject.GetComponent<Label>().dispAddSecoundMob();

		// labelChange clears the message, so the success text has to be set after it.
		labelChange(strItemName);
		uilMessage.text = "購入しました";

		//初めての購入ならストーリー
		if(dHave == 1) {
			goManager.SendMessage("setFadeInOut");
			gpMng.setStory(strItemName);
		}

		//チュートリアル
		if(strItemName == "Product01" && gsMng.getPPTutorial() == 1) {
			gsMng.setPPTutorial(2);
			gpMng.closeTutoArrow();
			gpMng.tutorialPopUp(3);
		} else if(strItemName == "Product02" && gsMng.getPPTutorial() == 5) {
			gpMng.tutorialPopUp(7);
		}
	}

	/* =================================================
	* 猫じゃらし入手 (タップ回数で開放、無料)
	* ================================================= */
	void buyExit () {
		//入手済
		if(PlayerPrefs.GetInt("ItemExit" + strItemNo) == 2) {
			uilMessage.text = "入手済みです";
			return;
		}
		//タップ回数が足りない
		if(GameSettingMng.uTapNoHis < (ulong)getSetting("uOpenTapExit" + strItemNo)) {
			uilMessage.text = "まだ開放されていません";
			return;
		}

		// labelChange below ends in PlayerPrefs.Save, which flushes this value too.
		PlayerPrefs.SetInt("ItemExit" + strItemNo, 2);

		//猫じゃらしと背景を変更
		GameObject.Find("Exit").SendMessage("changeExitNow");
		gpMng.setMainBg();

		labelChange(strItemName);
		uilMessage.text = "入手しました";

		//チュートリアル
		if(strItemName == "Exit01" && gsMng.getPPTutorial() == 7) {
			gpMng.closeTutoArrow();
			gpMng.tutorialPopUp(8);
		}
	}

	/* =================================================
	* 閉じる
	* ================================================= */
	public void closePopUp () {
		// Pairs with the true set in labelChange.
		GameStatusMng.bShopActiveFlg = false;
		Destroy(this.gameObject);
		Resources.UnloadUnusedAssets();
	}

	bool isExit () {
		return strItemName.StartsWith("Exit");
	}

	//GameSettingMngの値を名前で
	static object getSetting (string fieldName) {
		// GetField finds public static fields by exact name only; for an unknown name it returns
		// null, and GetValue then throws.
		return typeof(GameSettingMng).GetField(fieldName).GetValue(null);
	}

	static void setSetting (string fieldName, object value) {
		typeof(GameSettingMng).GetField(fieldName).SetValue(null, value);
	}
}
