/*
 * Destroys this object fTweenDuration × 2 = 3 s after Start, then calls
 * Resources.UnloadUnusedAssets. The alpha tween's duration is only changed by setTween.
 */
using UnityEngine;
using System.Collections;

public class FadeInOut : MonoBehaviour {

	private TweenAlpha twaObj;
	private float fTweenDuration = 1.5f;

	void Awake () {
		twaObj = this.gameObject.GetComponent<TweenAlpha>();
	}
	void Start () {
		StartCoroutine("waitForDestroy");
	}

	/* タイマー設定 */
	private void setTween() {
		twaObj.duration = fTweenDuration;
	}
	/* オブジェクト削除メソッド */
	private void destory() {
		Destroy (this.gameObject);
		twaObj = null;
		Resources.UnloadUnusedAssets ();
	}
	/* タイマーで行うメソッドを内部に持ってる */
	private IEnumerator waitForDestroy() {
		yield return new WaitForSeconds (fTweenDuration * 2);
		destory();
	}
}
