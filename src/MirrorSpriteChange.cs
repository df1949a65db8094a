/*
 * Loops the sprite on this object through six named frames forever. The coroutine holds frames for
 * 0.5, 0.2, 0.2, 0.5 and 0.2 seconds, and the last frame waits 0.2 seconds before the cycle
 * restarts, so one cycle takes 1.8 seconds.
 */
using UnityEngine;
using System.Collections;

public class MirrorSpriteChange : MonoBehaviour {

	UISprite uisObj;
	// Use this for initialization
	void Start () {
		uisObj = this.gameObject.GetComponent<UISprite>();
		changeSprite();
	}

	void changeSprite(){
		// The coroutine is started by its name string, so renaming scChangeSprite would silently
		// stop the animation.
		StartCoroutine("scChangeSprite");
	}

	IEnumerator scChangeSprite(){
		uisObj.spriteName = "bg08_idol1";
		yield return new WaitForSeconds(0.5f);
		uisObj.spriteName = "bg08_idol2";
		yield return new WaitForSeconds(0.2f);
		uisObj.spriteName = "bg08_idol3";
		yield return new WaitForSeconds(0.2f);
		uisObj.spriteName = "bg08_idol4";
		yield return new WaitForSeconds(0.5f);
		uisObj.spriteName = "bg08_idol5";
		yield return new WaitForSeconds(0.2f);
		uisObj.spriteName = "bg08_idol6";
		// The loop restarts through Invoke rather than a while loop, and each cycle starts a fresh
		// coroutine.
		Invoke("changeSprite",0.2f);
	}

}
