/*
 * Makes this object flicker: every 1 or 2 seconds it is turned on or off, each with a one-in-two
 * chance.
 */
using UnityEngine;

public class ObjOnOff : MonoBehaviour {

	bool objFlg;

	void Start () {
		changeFlg ();
	}

	void changeFlg(){
		//オンオフの判定
		if (Random.Range (1, 3) == 1) {
			objFlg = true;
		} else {
			objFlg = false;
		}

		changeObj();
	}
	void changeObj(){

		if(objFlg){
			gameObject.SetActive(true);
		}else{
			gameObject.SetActive(false);
		}
		// Integer Range again, so the wait is exactly 1 or 2 seconds, never a fraction.
		float waitTime =UnityEngine. Random.Range(1,3);
		Invoke("changeFlg",waitTime);
	}
}
