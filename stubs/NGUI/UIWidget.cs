// Stand-in for NGUI's widgets: UIWidget (depth, color, alpha, size), UISprite (sprite name) and UILabel (text); nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] int mDepth;
	[SerializeField] Color mColor = new Color(1f, 1f, 1f, 1f);
	[SerializeField] int mWidth = 100;
	[SerializeField] int mHeight = 100;

	public int depth { get { return mDepth; } set { mDepth = value; } }
	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }

	public void SetDimensions(int w, int h)
	{
		mWidth = w;
		mHeight = h;
	}
}

public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName = "";

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	public string text { get { return mText; } set { mText = value ?? ""; } }

	// No layout here: whatever the position, the address of the first [url=...] link in the text.
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		int start = mText.IndexOf("[url=");
		if (start < 0) return null;
		start += 5;
		int end = mText.IndexOf(']', start);
		return end < 0 ? null : mText.Substring(start, end - start);
	}
}
