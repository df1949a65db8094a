/*
 * Walks a tutorial image through three pictures: Awake sets the first, tap one the second, tap two
 * the third, also rewriting the OK button's BtnMng fields and adding 1500 to two GameSettingMng
 * counters.
 */
using UnityEngine;
using MyLibrary;

public class Tutorial08 : MonoBehaviour
{
	GameObject goOkBtn;
	UISprite uisObj;
	int iTapNo;
	BtnMng btm;
	void Awake()
	{
		goOkBtn = this.gameObject.transform.FindChild ("OkBtn").gameObject;
		uisObj = this.gameObject.transform.FindChild ("Illust").gameObject.GetComponent<UISprite> ();
		uisObj.spriteName = "Tutorial_08";
		btm = goOkBtn.GetComponent<BtnMng> ();
	}

	void tapOk()
	{
		iTapNo++;
		// Taps after the second match no case and change nothing.
		switch(iTapNo)
		{
		case 1:
			uisObj.spriteName = "Tutorial_09";
			break;
		case 2:
			uisObj.spriteName = "Tutorial_10";
			btm.BtnTarget = MyDataType.EnumBtnTarget.Manager;
			btm.strFuncName = "closeTutoPopUp";
			btm.strArrArg = new string[1]{"tuto8"};

			GameSettingMng.uGenerateMobNo += 1500;
			GameSettingMng.uGenerateMobNoAll += 1500;
			break;
		}
	}
}
