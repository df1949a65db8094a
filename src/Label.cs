using UnityEngine;
using System.Globalization;

/// <summary>
/// Sits beside a UILabel: the header label shows the count added each second, a shelf label
/// (strItemName "Product01"...) shows how many of its product are owned.
/// </summary>
public class Label : MonoBehaviour {

	public string strItemName;		// 商品名 "Product01"～"Product10" (ヘッダーは空)

	/* =================================================
	* 3桁区切り 1234567 → "1,234,567"
	* ================================================= */
	public static string WithComma(ulong uNo) {
		return uNo.ToString("#,0", CultureInfo.InvariantCulture);
	}

	/* =================================================
	* 毎秒増加数表示 (ボーナス倍率込み)
	* ================================================= */
	public void dispAddSecoundMob() {
		this.gameObject.GetComponent<UILabel>().text = WithComma((ulong)(GameSettingMng.dAddSecoundMob * GameSettingMng.dAddBonus));
	}

	/* =================================================
	* 商品の所持数表示 (GameShop.labelChangeから)
	* ================================================= */
	public void dispProduct() {
		if(string.IsNullOrEmpty(strItemName)) {
			return;
		}
		double dHave = (double)typeof(GameSettingMng).GetField("dItemProductHave" + strItemName.Replace("Product", "")).GetValue(null);
		this.gameObject.GetComponent<UILabel>().text = WithComma((ulong)dHave);
	}
}
