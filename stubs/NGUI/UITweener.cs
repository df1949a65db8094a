// Stand-in for NGUI's UITweener: a factor moved from 0 to 1 each frame (Once, Loop or PingPong), applied by the subclass, with an onFinished event.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;
	public float delay = 0f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;				// 0 = from, 1 = to
	float mDirection = 1f;		// +1 towards "to", -1 back (PingPong flips it)
	bool mStarted;
	float mStartTime;

	public float tweenFactor { get { return mFactor; } }

	// The subclass puts the value for this factor on its object.
	protected abstract void OnUpdate(float factor);

	// The delay counts from the first Update after enabling.
	protected void OnEnable()
	{
		mStarted = false;
	}

	protected void Update()
	{
		if (!mStarted) {
			mStarted = true;
			mStartTime = Time.time + delay;
		}
		if (Time.time < mStartTime) return;

		float u = mFactor + mDirection * (duration > 0f ? Time.deltaTime / duration : 1f);
		if (style == Style.Once) {
			if (mDirection > 0f ? u >= 1f : u <= 0f) {
				mFactor = Mathf.Clamp01(u);
				OnUpdate(mFactor);
				enabled = false;
				EventDelegate.Execute(onFinished);	// a callback may start it again
				return;
			}
			mFactor = u;
		}
		else if (style == Style.Loop) {
			mFactor = u - (float)Math.Floor(u);
		}
		else {
			// Fold u onto 0..1..0 (period 2); on a falling part the direction is reversed.
			float p = u - 2f * (float)Math.Floor(u / 2f);
			if (p > 1f) {
				mFactor = 2f - p;
				mDirection = -mDirection;
			}
			else {
				mFactor = p;
			}
		}
		OnUpdate(mFactor);
	}

	// Keeps the factor where it is and plays towards "to".
	public void Play()
	{
		mDirection = 1f;
		enabled = true;
	}

	public void PlayForward() { Play(); }

	// Back to "from" (and applied), the delay counted again.
	public void ResetToBeginning()
	{
		mStarted = false;
		mDirection = 1f;
		mFactor = 0f;
		OnUpdate(mFactor);
	}
}
