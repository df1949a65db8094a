/*
 * Switches between showing goUp and goDown every fChangeTime seconds.
 */
using UnityEngine;

public class Product03 : MonoBehaviour {

	public GameObject goUp;
	public GameObject goDown;

	public bool bUpFlg = true;
	float fChangeTime = 0.8f;
	// Use this for initialization
	void Start () {
		goUp.SetActive (true);
		goDown.SetActive (false);

		// This first call flips at once to goDown, then reschedules itself with Invoke, so the
		// toggling runs on forever.
		changeUpDown ();
	}
	

	void changeUpDown(){
			
		if (bUpFlg) {
			bUpFlg = false;
			goUp.SetActive (false);
			goDown.SetActive (true);

		} else {
			bUpFlg = true;
			goUp.SetActive (true);
			goDown.SetActive (false);

		}
		Invoke ("changeUpDown", fChangeTime);
}
}
