/*
 * Drives a walking figure: Start caches its tweens and sprite animation and saves its start
 * position, startTweenPos sets it moving and animating, and restartPlay puts it back and replays
 * the fade.
 */
using UnityEngine;

public class walkMan : MonoBehaviour
{
	TweenPosition twpObj = null;
	UISpriteAnimation uisaObj = null;
	TweenAlpha twaObj = null;
	Vector3 startPos;

	void Start ()
	{
		startPos = this.gameObject.transform.localPosition;
		twpObj = this.gameObject.GetComponent<TweenPosition> ();
		twaObj = this.gameObject.GetComponent<TweenAlpha> ();
		uisaObj = this.gameObject.GetComponent<UISpriteAnimation> ();
		// The position tween stays off until startTweenPos enables it.
		twpObj.enabled = false;
	}

	public void startTweenPos()
	{
		twpObj.enabled = true;
		uisaObj.enabled = true;
		uisaObj.Play ();
	}

	public void restartPlay()
	{
		twpObj.ResetToBeginning();
		uisaObj.enabled = false;
		gameObject.transform.localPosition = startPos;
		twaObj.ResetToBeginning();
		twaObj.enabled = true;
	}
}
