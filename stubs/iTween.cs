// Stand-in for iTween: MoveTo (linear move of the local x, once, looping or ping-pong) and Stop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	[SerializeField] float startX;
	[SerializeField] float targetX;
	[SerializeField] float time = 1f;
	[SerializeField] LoopType loopType = LoopType.none;
	float mElapsed;
	bool mStopped;

	// Key, value, key, value, ... into a table.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	// Adds a tween moving the object's local x from where it is to args["x"] in args["time"] seconds (default 1);
	// args["looptype"] (LoopType or its name): none ends there, loop starts again, pingPong goes back and forth.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tw = target.AddComponent<iTween>();
		tw.startX = target.transform.localPosition.x;
		tw.targetX = args.ContainsKey("x") ? Convert.ToSingle(args["x"]) : tw.startX;
		if (args.ContainsKey("time")) tw.time = Convert.ToSingle(args["time"]);
		object loop = args["looptype"];
		if (loop is LoopType) tw.loopType = (LoopType)loop;
		else if (loop is string) tw.loopType = (LoopType)Enum.Parse(typeof(LoopType), (string)loop, true);
	}

	// Removes the object's tweens and puts x back where the first of them started.
	public static void Stop(GameObject target)
	{
		bool restored = false;
		foreach (iTween tw in target.GetComponents<iTween>()) {
			if (tw.mStopped) continue;
			if (!restored) {
				Vector3 p = target.transform.localPosition;
				p.x = tw.startX;
				target.transform.localPosition = p;
				restored = true;
			}
			tw.mStopped = true;
			tw.enabled = false;
			Destroy(tw);
		}
	}

	void Update()
	{
		mElapsed += Time.deltaTime;
		float t = time > 0f ? mElapsed / time : 1f;
		float f;
		if (loopType == LoopType.none) f = Math.Min(t, 1f);
		else if (loopType == LoopType.loop) f = t - (float)Math.Floor(t);
		else {
			float p = t - 2f * (float)Math.Floor(t / 2f);
			f = p <= 1f ? p : 2f - p;
		}
		Vector3 pos = transform.localPosition;
		pos.x = startX + (targetX - startX) * f;
		transform.localPosition = pos;
		if (loopType == LoopType.none && t >= 1f) {
			mStopped = true;
			Destroy(this);
		}
	}
}
