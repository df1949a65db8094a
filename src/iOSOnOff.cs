/*
 * At start, turns on every object in objArry unless the ad manager reports pending mode.
 */
using UnityEngine;

public class iOSOnOff : MonoBehaviour {

	public GameObject[] objArry;
	// Use this for initialization
	void Start () {
		// In pending mode the objects are left in whatever state the scene gave them.
		if(!AdsManager.instance.bIsPendingMode){
			foreach(GameObject goObj in objArry){
				goObj.SetActive(true);
			}
		}
	}
	
}
