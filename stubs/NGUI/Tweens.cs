// Stand-in for NGUI's tweens: TweenPosition, TweenScale, TweenRotation (local transform) and TweenAlpha (widget alpha).
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

// from and to are Euler angles; the angles are interpolated, then turned into the rotation.
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		Vector3 e = Vector3.Lerp(from, to, factor);
		transform.rotation = Quaternion.Euler(e.x, e.y, e.z);
	}
}

// Fades the widget on the same object.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor) { GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, factor); }
}
