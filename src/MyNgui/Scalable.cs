using UnityEngine;

namespace MyNgui
{
	/// <summary>
	/// Decides the layout direction from the screen: wider than tall is Horizontal.
	/// </summary>
	public class Scalable : MonoBehaviour
	{
		public enum enumDirection
		{
			Vertical,	//縦画面
			Horizontal,	//横画面
		}

		public static enumDirection E_Direction;

		void Awake()
		{
			if(Screen.width > Screen.height) {
				E_Direction = enumDirection.Horizontal;
			} else {
				E_Direction = enumDirection.Vertical;
			}
		}
	}
}
