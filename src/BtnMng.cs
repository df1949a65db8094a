using UnityEngine;
using MyLibrary;

/// <summary>
/// The button behind every tap: sends strFuncName to the Manager object or to goTarget (its own
/// object when none is set), with strArrArg when it has items.
/// </summary>
public class BtnMng : MonoBehaviour {

	public MyDataType.EnumBtnTarget BtnTarget;	// 送り先
	public string strFuncName;					// 呼ぶメソッド名
	public string[] strArrArg;					// 引数
	public GameObject goTarget;					// 送り先object(Target時)

	/* =================================================
	* タップ時
	* ================================================= */
	void OnClick() {
		GameObject goSend;
		if(BtnTarget == MyDataType.EnumBtnTarget.Manager) {
			goSend = GameObject.FindWithTag("Manager");
		} else if(goTarget != null) {
			goSend = goTarget;
		} else {
			goSend = this.gameObject;
		}

		if(strArrArg != null && strArrArg.Length > 0) {
			goSend.SendMessage(strFuncName, strArrArg);
		} else {
			goSend.SendMessage(strFuncName);
		}
	}
}
