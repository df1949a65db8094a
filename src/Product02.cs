using UnityEngine;

/// <summary>
/// Every method here is empty, so this component has no effect.
/// </summary>
public class Product02 : MonoBehaviour {

	void Awake () {
		
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void setloopPos(){
	}
}
