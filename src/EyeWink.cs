/*
 * Plays the wink animation forever. Each coroutine waits a random 0.5–5 s, plays once, then starts
 * the next coroutine through wink.
 */
using UnityEngine;
using System.Collections;

public class EyeWink : MonoBehaviour {

	private UISpriteAnimation uisaWink;
	private float fWinkInterval;		// Winkインターバル用

	void Awake () {
		uisaWink = this.gameObject.GetComponent<UISpriteAnimation>();
	}
	void Start() {
		wink();
	}

	/* ウインク生成呼び出し */
	private void wink() {
		StartCoroutine("waitForWink");

	}

	/* 受け渡し用コルーチンメソッド */
	private IEnumerator waitForWink() {
		uisaWink.ResetToBeginning();
		fWinkInterval = Random.Range (0.5f, 5.0f);
		yield return new WaitForSeconds (fWinkInterval);
		uisaWink.enabled = true;
		uisaWink.Play();
		wink();
	}
}
