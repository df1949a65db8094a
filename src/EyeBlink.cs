/*
 * Replays the blink sprite animation after a random 1–5 s delay, rescheduling itself with Invoke.
 * An object named "Base" uses blinkEye; all other objects use blinkEyeDefo, which never stops.
 */
using UnityEngine;

public class EyeBlink : MonoBehaviour {
	private UISpriteAnimation uisaObj;
	private UISprite uisObj;

	void Awake () {
		uisaObj = this.gameObject.GetComponent<UISpriteAnimation>();
		uisObj = this.gameObject.GetComponent<UISprite>();
	}
	void Start() {
		if(this.gameObject.name == "Base") {
			blinkEye ();
		}
		else {
			blinkEyeDefo();
		}
	}

	/* 瞬きを発生させるメソッド */
	public void blinkEye() {
		// Replays only while the sprite and parent name match one of these four pairs. The first
		// call that finds no match schedules nothing, which ends the loop for good.
		if((uisObj.spriteName == "Chara_urara_me1" && this.gameObject.transform.parent.name == "Urara") ||
		   (uisObj.spriteName == "Chara_urara_me5" && this.gameObject.transform.parent.name == "Urara") ||
		   (uisObj.spriteName == "Chara_noroko_me1" && this.gameObject.transform.parent.name == "Noroko") ||
		   (uisObj.spriteName == "Chara_noroko_me5" && this.gameObject.transform.parent.name == "Noroko") ) {
			uisaObj.enabled = true;
			uisaObj.ResetToBeginning();
			uisaObj.Play();
			float fw1 = Random.Range (1.0f, 5.0f);
			Invoke("blinkEye", fw1);
		}
	}
	/* 瞬きを発生させるメソッドデフォルト版 */
	private void blinkEyeDefo() {
		uisaObj.enabled = true;
		uisaObj.ResetToBeginning();
		uisaObj.Play();
		float fw1 = Random.Range (1.0f, 5.0f);
		Invoke("blinkEyeDefo", fw1);
	}
}
