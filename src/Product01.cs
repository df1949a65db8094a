/*
 * Caches the TweenPosition components of the two assigned objects on Awake.
 */
using UnityEngine;

public class Product01 : MonoBehaviour {

	public GameObject goShizuku01;
	public GameObject goShizuku02;

	private TweenPosition twpShizuku01;
	private TweenPosition twpShizuku02;

	void Awake(){
		// Both objects must be set in the inspector, or GetComponent cannot be called on them.
		twpShizuku01 = goShizuku01.GetComponent<TweenPosition> ();
		twpShizuku02 = goShizuku02.GetComponent<TweenPosition> ();
	}

	// Update is called once per frame
	void Update () {
	}
}
