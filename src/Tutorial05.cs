/*
 * Shows a tutorial image on Awake; the first tapOk call switches the image, rewrites the OK
 * button's BtnMng fields and adds 100 to two GameSettingMng counters.
 */
using UnityEngine;
using MyLibrary;

public class Tutorial05 : MonoBehaviour
{
	GameObject goOkBtn;
	UISprite uisObj;
	int iTapNo;
	BtnMng btm;
	void Awake()
	{
		goOkBtn = this.gameObject.transform.FindChild ("OkBtn").gameObject;
		uisObj = this.gameObject.transform.FindChild ("Illust").gameObject.GetComponent<UISprite> ();
		uisObj.spriteName = "Tutorial_05";
		btm = goOkBtn.GetComponent<BtnMng> ();
	}

	void tapOk()
	{
		iTapNo++;
		// iTapNo starts at 0, so only the first tap passes; later taps change nothing.
		if(iTapNo == 1)
		{
			uisObj.spriteName = "Tutorial_06";
			btm.BtnTarget = MyDataType.EnumBtnTarget.Manager;
			btm.strFuncName = "closeTutoPopUp";
			btm.strArrArg = new string[1]{"tuto5"};

			GameSettingMng.uGenerateMobNo += 100;
			GameSettingMng.uGenerateMobNoAll += 100;
		}
	}
}
