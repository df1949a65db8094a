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
		public GameObject gameObject { get { return this; } }
		public string tag { get { return objTag; } set { objTag = value; } }
		public bool CompareTag(string tag) { return objTag == tag; }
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

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T t) found.Add(t);
			return found.ToArray();
		}

		/// <summary>This object or its descendants, pre-order; inactive ones only when asked.</summary>
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy) return default(T);
			T mine = GetComponent<T>();
			if (mine != null) return mine;
			foreach (Transform child in trans.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>(includeInactive);
				if (found != null) return found;
			}
			return default(T);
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
		public void BroadcastMessage(string methodName, object parameter) { EngineHost.Send(this, methodName, true, parameter, SendMessageOptions.RequireReceiver, true); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { EngineHost.Send(this, methodName, true, parameter, options, true); }

		/// <summary>The first live, active object of that name, in creation order.</summary>
		public static GameObject Find(string name)
		{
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
