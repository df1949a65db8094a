// Stand-in for the Unity engine: Object (the base of what the engine owns), attributes and small shared types.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		int id = ++lastId;
		string objName = "";
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		public int GetInstanceID() { return id; }

		/// <summary>A live copy of a GameObject tree (or of a component's tree); see Cloner.</summary>
		public static Object Instantiate(Object original)
		{
			if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject || original is Component) return Cloner.Instantiate(original);
			Object copy = (Object)original.MemberwiseClone();
			copy.id = ++lastId;
			copy.name = original.name + "(Clone)";
			return copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { EngineHost.MarkDestroy(obj); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in EngineHost.LiveList)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) return go;
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		static bool IsNull(Object o) { return o is null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && destroyed); }

		public override int GetHashCode() { return id; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine: its owner, its stack of enumerators and what it waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal double wakeTime;
		internal int yieldFrame;
		internal Coroutine waitFor;
		internal bool done;
		internal Coroutine() { }
	}
}
