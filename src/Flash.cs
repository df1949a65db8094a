/*
 * Resets its alpha tween in Awake and destroys its object 0.5 s after Start. It derives from
 * PopUpStory.
 */
using UnityEngine;
using System.Collections;

public class Flash : PopUpStory {
	private TweenAlpha twaFlash;

	void Awake () {
		twaFlash = this.gameObject.GetComponent<TweenAlpha>();
		twaFlash.ResetToBeginning();
	}
	
	void Start () {
		playTween();
	}
	/* アルファ変化タイマー */
	public void playTween() {
		StartCoroutine("waitFor");
	}
	
	/* アルファ変化終了、削除 */
	private IEnumerator waitFor() {
		yield return new WaitForSeconds (0.5f);
		Destroy (gameObject);
	}
}
