// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour, Transform and the built-in components.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }

		public void BroadcastMessage(string methodName) { owner.BroadcastMessage(methodName); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, started, enableCalled;

		/// <summary>On a live, active object switching this calls OnEnable / OnDisable.</summary>
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				EngineHost.EnabledChanged(this);
			}
		}

		internal void SetEnabledQuietly(bool value) { on = value; }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time); }

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return EngineHost.StartRoutineByName(this, methodName, false, null); }
		public Coroutine StartCoroutine(string methodName, object value) { return EngineHost.StartRoutineByName(this, methodName, true, value); }
	}

	/// <summary>Local values only: there is no world space here.</summary>
	public class Transform : Component
	{
		Transform par;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Transform parent { get { return par; } set { SetParent(value); } }

		/// <summary>Keeps the local values; the child goes last among its new siblings.</summary>
		public void SetParent(Transform newParent)
		{
			if (ReferenceEquals(par, newParent)) return;
			for (Transform t = newParent; !(t is null); t = t.par)
				if (ReferenceEquals(t, this))
				{
					Debug.LogError("Cannot make '" + name + "' a child of itself or of its own child.");
					return;
				}
			SetParentQuietly(newParent);
			if (gameObject.live) EngineHost.Sync(gameObject);
		}

		/// <summary>Used by Instantiate and Destroy: no lifecycle calls.</summary>
		internal void SetParentQuietly(Transform newParent)
		{
			if (!(par is null)) par.children.Remove(this);
			par = newParent;
			if (!(par is null)) par.children.Add(this);
		}

		public int childCount { get { return children.Count; } }
		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Direct children by name, "a/b" for deeper ones; null if none.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.name == part) { next = c; break; }
				if (next is null) return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string path) { return Find(path); }
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	/// <summary>No particles: it keeps whether it plays. A system that does not loop stops after duration.</summary>
	public class ParticleSystem : Behaviour
	{
		public bool loop = true;
		public float duration = 5f;
		bool playing;
		float playedTime;

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; playedTime = 0; }
		public void Stop() { playing = false; }

		void OnEnable() { Play(); }
		void OnDisable() { playing = false; }

		void Update()
		{
			if (!playing || loop) return;
			playedTime += Time.deltaTime;
			if (playedTime >= duration) playing = false;
		}
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds; a clip that does not loop stops after it.</summary>
		public float length = 1f;
		public AudioClip(string name = "") { this.name = name; }
	}

	/// <summary>No sound: it keeps what it plays. lastOneShot tells what PlayOneShot played last.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool mute;
		bool playing;
		float playedTime;

		public bool isPlaying { get { return playing; } }
		public AudioClip lastOneShot { get; private set; }

		public void Play()
		{
			playing = !(clip is null);
			playedTime = 0;
		}

		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }

		void Update()
		{
			if (!playing || loop) return;
			playedTime += Time.deltaTime;
			if (clip == null || playedTime >= clip.length) playing = false;
		}
	}
}
