/*
 * Jumps the UIScrollView on this object to fixed drag positions.
 */
using UnityEngine;

public class ScrollReset : MonoBehaviour {

	private UIScrollView sv;



	void Awake(){
		
		// Must be found here in Awake, before either method can be called.
		sv = gameObject.GetComponent<UIScrollView> ();

	}

	/**
	 * 表示位置を左上に戻す
	 * */
	public void resetScroll(){
		sv.SetDragAmount (0f, 0f, false); // 表示位置を左上に戻す　
	}

	public void tutorial06Scroll(){
		
		// Setting the vertical drag to 0.2 scrolls one fifth of the way down.
		sv.SetDragAmount (0f, 0.2f, false); // チュートリアル06開始時にスクロール。上が大きいと下に行く。
	}
}
