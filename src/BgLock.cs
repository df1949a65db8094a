using UnityEngine;
using System.Collections;

/// <summary>
/// A background lock: when its story ends it shakes for a moment and then disappears.
/// </summary>
public class BgLock : MonoBehaviour {

	private float fShakeXPos = 5f;		// 揺れ幅
	private float fShakeTime = 0.05f;	// 片道の時間
	private float fOpenTime = 1.0f;		// 揺れてから消えるまで

	/* =================================================
	* 揺らして開ける (PopUpStoryから lockNo 1～10)
	* ================================================= */
	public void shakeOpen(int lockNo) {
		iTween.MoveTo(this.gameObject, iTween.Hash(
			"x", this.gameObject.transform.localPosition.x + fShakeXPos,
			"islocal", true,
			"looptype", iTween.LoopType.pingPong,
			"time", fShakeTime
		));
		StartCoroutine("waitForOpen");
	}

	/* =================================================
	* 揺れを止めて非表示
	* ================================================= */
	IEnumerator waitForOpen() {
		yield return new WaitForSeconds(fOpenTime);
		iTween.Stop(this.gameObject);
		this.gameObject.SetActive(false);
	}
}
