/*
 * Gives each falling piece a random column, start scale, tween durations and frame rate.
 */
using UnityEngine;

public class FallWing : MonoBehaviour {

	private TweenPosition twpWing;
	private TweenScale twsWing;
	private UISpriteAnimation uisaWing;

	void Awake () {
		twpWing = this.gameObject.GetComponent<TweenPosition>();
		twsWing = this.gameObject.GetComponent<TweenScale>();
		uisaWing = this.gameObject.GetComponent<UISpriteAnimation>();
		posSet();
	}

	/* ポジション設定 */
	private void posSet() {
		twpWing.from.x = Random.Range(-330.0f, 330.0f);
		// Setting to.x equal to from.x means the tween moves the piece only along y.
		twpWing.to.x = twpWing.from.x;
		// The integer overload of Random.Range gives whole-second durations from 5 to 9 and frame
		// rates from 1 to 5.
		twpWing.duration = Random.Range(5, 10);
		twsWing.from.x = Random.Range(0.5f, 1.0f);
		twsWing.from.y = twsWing.from.x;
		twsWing.duration = Random.Range(5, 10);
		uisaWing.framesPerSecond = Random.Range(1, 6);
	}
	
	/* ポジションリセット */
	public void resetPos() {
		// Draws new random values and restarts the position tween from its beginning.
		posSet();
		twpWing.ResetToBeginning();
		twpWing.enabled = true;
	}
}
