/*
 * Each resetPos call restarts a position tween from a random x between -270 and -185 at a fixed y
 * of -146, with a random duration of 0.5 to 1.2 seconds.
 */
using UnityEngine;

public class TrumpBgFall : MonoBehaviour {

	TweenPosition twpObj;
	bool bTweenFlg;
	float fPosy = -146f;

	void Awake () {
		twpObj = this.gameObject.GetComponent<TweenPosition>();
	}

	void Start () {
		bTweenFlg = true;
	}

	public void resetPos()
	{
		// bTweenFlg is false until Start runs, so a call before Start does nothing; setPosX and
		// setDuray act only while the flag is false, which happens only inside this block.
		if (bTweenFlg) {
			bTweenFlg = false;

			setPosX ();
			setDuray ();

			twpObj.ResetToBeginning ();
			twpObj.PlayForward ();

			bTweenFlg = true;
		}
	}

	void setPosX()
	{
		if (!bTweenFlg) {
			float setPosX;

			if (this.gameObject.name == "TrumpBgFall") {
				setPosX = Random.Range (-270f, -185);
			} else {
				setPosX = Random.Range (-270f, -185);
			}
			twpObj.from = new Vector3 (setPosX, fPosy, 0f);
		}
	}

	void setDuray()
	{
		if (!bTweenFlg) {
			float setDuray = Random.Range (0.5f, 1.2f);

			twpObj.duration = setDuray;
		}
	}
		
}
