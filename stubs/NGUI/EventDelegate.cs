// Stand-in for NGUI's EventDelegate: a callback kept as target behaviour + method name, so a copied prefab calls its own copy.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[NonSerialized] Callback mCallback;	// only for a callback whose target is not a behaviour (lambda, static)

	public EventDelegate(Callback call)
	{
		if (call.Target is MonoBehaviour) mTarget = (MonoBehaviour)call.Target;
		else mCallback = call;
		mMethodName = call.Method.Name;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	// Calls the parameterless method of that name on the target (private and inherited ones too).
	// A destroyed target does nothing. Returns whether something was called.
	public bool Execute()
	{
		if ((object)mTarget == null) {
			if (mCallback == null) return false;
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		for (Type t = mTarget.GetType(); t != null; t = t.BaseType) {
			MethodInfo m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
				null, Type.EmptyTypes, null);
			if (m != null) {
				m.Invoke(mTarget, BindingFlags.DoNotWrapExceptions, null, null, null);
				return true;
			}
		}
		Debug.LogError("EventDelegate: " + mTarget.GetType().Name + " has no method " + mMethodName + "()");
		return false;
	}

	bool Matches(MonoBehaviour target, string methodName, Callback call)
	{
		return ReferenceEquals(mTarget, target) && mMethodName == methodName && Equals(mCallback, call);
	}

	bool Matches(Callback call)
	{
		if (call.Target is MonoBehaviour) return Matches((MonoBehaviour)call.Target, call.Method.Name, null);
		return Matches(null, call.Method.Name, call);
	}

	// Adds the callback unless the list already holds it.
	public static void Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null || callback == null) return;
		Add(list, new EventDelegate(callback));
	}

	public static void Add(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null || del == null) return;
		foreach (EventDelegate d in list)
			if (d != null && d.Matches(del.mTarget, del.mMethodName, del.mCallback)) return;
		list.Add(del);
	}

	// Removes the entry with the callback's target and method; false when there is none.
	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null || callback == null) return false;
		for (int i = 0; i < list.Count; i++) {
			if (list[i] != null && list[i].Matches(callback)) {
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}

	// Runs each entry of a copy of the list, so callbacks may change the list.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray())
			if (d != null) d.Execute();
	}
}
