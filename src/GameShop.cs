/*
 * Opens an item popup after a short delay. popupItem passes the first name to a coroutine, which
 * 0.2 s later clones the "PopUp" resource under the object named "UI" and hands that name to
 * ItemPopUp.labelChange. labelChange broadcasts dispProduct to this object and its children.
 */
using UnityEngine;
using MyLibrary;
using System.Collections;

// ゲームショップ表示用
public class GameShop : MonoBehaviour {

	private GameObject goParrentObj;
	private bool rendaFlg;

	void Awake () {
		goParrentObj = GameObject.Find("UI");
	}

	// アイテムポップ
	private void popupItem(string[] itemName) {
		// rendaFlg ignores repeat requests until the pending popup is created. itemName must hold
		// at least one element, and only the first is used.
		if(!rendaFlg) {
			rendaFlg = true;
			StartCoroutine("waitForPopUpItem", itemName[0]);
		}

	}
	public void labelChange() {
		this.BroadcastMessage("dispProduct");
	}

	private IEnumerator waitForPopUpItem(string itemName) {
		yield return new WaitForSeconds (0.2f);
		UnityEngine.GameObject goTmp = MyMethod.setInstantiate("PopUp");
		MyMethod.setParrent(ref goTmp, ref goParrentObj, Vector3.one, new Vector3(0.0f, 0.0f, 0.0f), "Under");
		goTmp.GetComponent<ItemPopUp>().labelChange(itemName);
		rendaFlg = false;
	}
}
