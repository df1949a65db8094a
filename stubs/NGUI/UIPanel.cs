// Stand-in for NGUI's UIPanel (nothing drawn), UIScrollView (keeps its drag amount) and UICamera (last touch position).
using UnityEngine;

public class UIPanel : MonoBehaviour { }

public class UIScrollView : MonoBehaviour
{
	// 0..1 each way; (0, 0) is the top-left of the content.
	public float dragAmountX { get; private set; }
	public float dragAmountY { get; private set; }

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		dragAmountX = x;
		dragAmountY = y;
	}
}

public class UICamera : MonoBehaviour
{
	// Where the last touch hit, in world space; the host may set it.
	public static Vector3 lastWorldPosition;
}
