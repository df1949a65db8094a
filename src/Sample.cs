/*
 * On Start, picks a prefab by the current screen direction, instantiates it and parents it under
 * goUI.
 */
using UnityEngine;

public class Sample : MonoBehaviour {

	public GameObject goUI;

	// Use this for initialization
	void Start () {
		
		// Only Vertical and Horizontal are handled. Any other value creates nothing.
		switch (MyNgui.Scalable.E_Direction) {
		
		case MyNgui.Scalable.enumDirection.Vertical :
			GameObject goVertical = MyLibrary.MyMethod.setInstantiate ("InstantiateVertical");
			MyLibrary.MyMethod.setParrent (ref goVertical, ref goUI, "Under");	//上画面のみのprefab。[Under]のまま。
			break;
			
		case MyNgui.Scalable.enumDirection.Horizontal :
			GameObject goHorizontal = MyLibrary.MyMethod.setInstantiate ("InstantiateHorizontal"); 
			MyLibrary.MyMethod.setParrent (ref goHorizontal, ref goUI, "Left");	//左右両画面表示のprefab。[left]が標準。
			break;
				
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
