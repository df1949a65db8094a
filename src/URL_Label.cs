using UnityEngine;

public class URL_Label : MonoBehaviour
{
	public URL_Label ()
	{
	}
	void OnClick ()
	{
		UILabel label = GetComponent<UILabel> ();
		// Find out which URL the mouse is hovering over
		string url = label.GetUrlAtPosition(UICamera.lastWorldPosition);
		Debug.Log( "Clicked on: " + url );
		if (!string.IsNullOrEmpty(url))
			Application.OpenURL( url );
	}
}
