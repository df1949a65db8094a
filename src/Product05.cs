/*
 * Switches between goUp and goDown on a timed Invoke loop, the same way as Product03.
 */
using UnityEngine;
using System.Collections;

public class Product05 : MonoBehaviour {

	public GameObject goUp;
	public GameObject goDown;
	
	bool bUpFlg = true;
	public float fChangeTime = 0.8f;

	public GameObject goKakashi;
	TweenRotation twrKakashi;
	float ftwrDuration;

	// Use this for initialization
	void Start () {
		twrKakashi = goKakashi.GetComponent<TweenRotation> ();
		// The tween duration is read once here, so later changes to it are not seen.
		ftwrDuration = twrKakashi.duration;

		goUp.SetActive (true);
		goDown.SetActive (false);
		
		changeUpDown ();
	}
	
	
	void changeUpDown(){
		
		if (bUpFlg) {

			bUpFlg = false;
			goUp.SetActive (false);
			goDown.SetActive (true);

			// Each switch to the down state plays the rotation tween again.
			StartCoroutine ("gcKakashiRote");

		} else {	

			bUpFlg = true;
			goUp.SetActive (true);
			goDown.SetActive (false);
			
		}
		Invoke ("changeUpDown", fChangeTime);
	}

	/// <summary>
	/// Enables the rotation tween for twice its duration, then disables it and rewinds it to its
	/// start.
	/// </summary>
	IEnumerator gcKakashiRote(){

		twrKakashi.enabled = true;
		yield return new WaitForSeconds(ftwrDuration*2);

		twrKakashi.enabled = false;
		twrKakashi.ResetToBeginning ();
		
	}
}
