/*
 * Each resetPos call restarts a position tween from a random x of 10 to 20 at a y of 142.3, with a
 * random uniform scale of 0.5 to 1.2 and a duration of 8 to 10.2 seconds.
 */
using UnityEngine;

public class TrumpFall : MonoBehaviour {

	TweenPosition twpObj;
	bool bTweenFlg;
	float fPosy = 142.3f;

	void Awake () {
		twpObj = this.gameObject.GetComponent<TweenPosition>();
	}

	void Start () {
		bTweenFlg = true;
	}

	public void resetPos()
	{
		// This does nothing until Start sets bTweenFlg; the three helpers act only while the flag
		// is false, which happens only inside this block.
		if (bTweenFlg) {
			bTweenFlg = false;

			setPosX ();
			setScal ();
			setDuray ();

			twpObj.ResetToBeginning ();
			twpObj.PlayForward ();

			bTweenFlg = true;
		}
	}


	void setPosX()
	{
		if (!bTweenFlg) {
			float setPosX = Random.Range (10f, 20f);

			twpObj.from = new Vector3 (setPosX, fPosy, 0f);
		}
	}

	void setScal()
	{
		if (!bTweenFlg) {
			float setScalXY = Random.Range (0.5f, 1.2f);

			this.gameObject.transform.localScale = new Vector3 (setScalXY, setScalXY, 0f);
		}
	}

	void setDuray()
	{
		if (!bTweenFlg) {
			float setDuray = Random.Range (8f, 10.2f);

			twpObj.duration = setDuray;
		}
	}

}
