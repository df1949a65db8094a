// Stand-in for the Unity engine: GameObject, a named node with a transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool live;
		internal bool active = true;
		readonly Transform trans;
		string objTag = "Untagged";

		/// <summary>Before the scene is loaded this makes a prefab (never runs); afterwards a live object.</summary>
		public GameObject(string name = "New Game Object") : this(name, EngineHost.SceneLoaded) { }

		internal GameObject(string name, bool makeLive)
		{
			this.name = name;
			trans = new Transform();
			Attach(trans);
			if (makeLive) EngineHost.MakeLive(this);
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public Transform transform { get { return trans; } }
		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity rejects a tag that is not defined in
		/// its tag manager with an error.
		/// </summary>
		public string tag { get { return objTag; } set { objTag = value; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (trans.parent is null || trans.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (live) EngineHost.Sync(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T t) found.Add(t);
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (live) EngineHost.ComponentAdded(c);
			return c;
		}

		public void SendMessage(string methodName) { EngineHost.Send(this, methodName, false, null, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, object value) { EngineHost.Send(this, methodName, true, value, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { EngineHost.Send(this, methodName, true, value, options, false); }
		public void BroadcastMessage(string methodName) { EngineHost.Send(this, methodName, false, null, SendMessageOptions.RequireReceiver, true); }

		/// <summary>The first live, active object of that name, in creation order.</summary>
		public static GameObject Find(string name)
		{
			// A name containing '/' is compared with the whole name here, whereas Unity treats it
			// as a path down the hierarchy.
			foreach (GameObject go in EngineHost.LiveList)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in EngineHost.LiveList)
				if (go.objTag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}
}
