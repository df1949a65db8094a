// Stand-in for the Unity engine: the host side (scene, frames, prefabs) and the lifecycle it drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the engine's player does: loads a scene root, runs frames, calls the scripts by name
	/// (lifecycle, messages, Invoke, coroutines) and destroys objects at the end of a frame.
	/// Every exception from a script call is logged with Debug.LogError and the loop goes on.
	/// </summary>
	public static class EngineHost
	{
		class Pending
		{
			public MonoBehaviour owner;
			public string methodName;
			public double due;
			public bool done;
		}

		const double TimeSlack = 1e-4;	// float frames do not add up exactly: 1.5 s is reached after 45 frames of 1/30

		public static float FrameDelta = 1f / 30f;
		public static event Action<string> OnLog;
		public static readonly List<string> Errors = new List<string>();

		internal static bool SceneLoaded;
		internal static int Frame;
		static double clock;
		static string prefsFile;
		static readonly List<GameObject> live = new List<GameObject>();
		static readonly List<Behaviour> behaviours = new List<Behaviour>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Pending> invokes = new List<Pending>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

		/// <summary>Setting it reads that file if it exists, replacing the prefs in memory. Null: memory only.</summary>
		public static string PrefsFile
		{
			get { return prefsFile; }
			set
			{
				prefsFile = value;
				if (value != null && System.IO.File.Exists(value)) PlayerPrefs.Load(value);
			}
		}

		/// <summary>For the lookups: the live list itself, to be read without calling scripts.</summary>
		internal static List<GameObject> LiveList { get { return live; } }

		/// <summary>Live objects not destroyed, in creation order.</summary>
		public static IEnumerable<GameObject> LiveObjects
		{
			get
			{
				foreach (GameObject go in live.ToArray())
					if (!go.destroyed) yield return go;
			}
		}

		/// <summary>Forgets every object, prefab, pref, log handler and error; time 0; Random seeded 0.</summary>
		public static void Reset()
		{
			foreach (GameObject go in live)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			live.Clear();
			behaviours.Clear();
			toDestroy.Clear();
			routines.Clear();
			invokes.Clear();
			prefabs.Clear();
			PlayerPrefs.Clear();
			prefsFile = null;
			SceneLoaded = false;
			Frame = 0;
			clock = 0;
			Time.time = 0;
			Time.deltaTime = 0;
			FrameDelta = 1f / 30f;
			OnLog = null;
			Errors.Clear();
			Random.InitState(0);
		}

		public static void RegisterPrefab(string name, GameObject prefab) { prefabs[name] = prefab; }

		internal static GameObject FindPrefab(string name)
		{
			return prefabs.TryGetValue(name, out GameObject go) ? go : null;
		}

		/// <summary>
		/// Makes the trees live: Awake on every behaviour of every active object (pre-order), then
		/// OnEnable on the enabled ones. From now on new GameObjects are live.
		/// </summary>
		public static void LoadScene(params GameObject[] roots)
		{
			SceneLoaded = true;
			foreach (GameObject root in roots) MakeLive(root);
			live.Sort((a, b) => a.GetInstanceID().CompareTo(b.GetInstanceID()));
			Sync(roots);
		}

		/// <summary>One frame: Start, Update, due coroutines, due Invokes, then destruction.</summary>
		public static void Step()
		{
			Frame++;
			Time.deltaTime = FrameDelta;
			clock += FrameDelta;
			Time.time = (float)clock;

			Behaviour[] now = behaviours.ToArray();
			foreach (Behaviour b in now)
			{
				if (!b.started && b.awoken && Running(b))
				{
					b.started = true;
					Call(b, "Start", false, null);
				}
			}
			foreach (Behaviour b in now)
				if (b.started && Running(b)) Call(b, "Update", false, null);

			foreach (Coroutine r in routines.ToArray())
			{
				if (r.done) continue;
				if (!Alive(r.owner) || !r.owner.gameObject.activeInHierarchy) r.done = true;
				else if (r.waitFor != null ? r.waitFor.done : (Frame > r.yieldFrame && clock + TimeSlack >= r.wakeTime)) Advance(r);
			}
			routines.RemoveAll(r => r.done);

			foreach (Pending p in invokes.ToArray())
			{
				if (p.done) continue;
				if (!Alive(p.owner)) p.done = true;
				else if (clock + TimeSlack >= p.due)
				{
					p.done = true;
					if (!Call(p.owner, p.methodName, false, null))
						Debug.LogError("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.methodName + " couldn't be called.");
				}
			}
			invokes.RemoveAll(p => p.done);

			FlushDestroy();
		}

		/// <summary>Steps until Time.time has advanced by the given seconds.</summary>
		public static void Run(float seconds)
		{
			double end = clock + seconds;
			while (clock + TimeSlack < end) Step();
		}

		/// <summary>OnApplicationPause(paused) to every live behaviour.</summary>
		public static void Pause(bool paused = true)
		{
			foreach (Behaviour b in behaviours.ToArray())
				if (Alive(b)) Call(b, "OnApplicationPause", true, paused);
		}

		/// <summary>OnApplicationQuit to every live behaviour, then PlayerPrefs.Save() as the engine does.</summary>
		public static void Quit()
		{
			foreach (Behaviour b in behaviours.ToArray())
				if (Alive(b)) Call(b, "OnApplicationQuit", false, null);
			PlayerPrefs.Save();
		}

		/// <summary>A tap: OnClick to the object's behaviours, if any.</summary>
		public static void Click(GameObject go)
		{
			if (go) go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		}

		internal static void Log(string text, string prefix)
		{
			if (prefix == "ERROR: ") Errors.Add(text);
			Action<string> handler = OnLog;
			if (handler != null) handler(prefix + text);
		}

		// ---- lifecycle ----

		static bool Alive(Component c) { return !c.destroyed && !c.gameObject.destroyed; }

		static bool Running(Behaviour b) { return b.enabled && Alive(b) && b.gameObject.activeInHierarchy; }

		internal static void MakeLive(GameObject root)
		{
			if (root.live || root.destroyed) return;
			root.live = true;
			live.Add(root);
			foreach (Component c in root.components)
				if (c is Behaviour b) behaviours.Add(b);
			foreach (Transform child in root.transform.children) MakeLive(child.gameObject);
		}

		internal static void Sync(GameObject root) { Sync(new[] { root }); }

		/// <summary>
		/// Brings the trees' behaviours in line with their objects' state: OnDisable (and coroutines
		/// stopped) where an object went inactive; Awake, then OnEnable, where it became active.
		/// </summary>
		static void Sync(GameObject[] roots)
		{
			List<Behaviour> active = new List<Behaviour>();
			foreach (GameObject root in roots) Collect(root, active);
			foreach (Behaviour b in active)
			{
				if (b.awoken || !Alive(b) || !b.gameObject.activeInHierarchy) continue;
				b.awoken = true;
				Call(b, "Awake", false, null);
			}
			foreach (Behaviour b in active)
			{
				if (b.enableCalled || !Running(b)) continue;
				b.enableCalled = true;
				Call(b, "OnEnable", false, null);
			}
		}

		static void Collect(GameObject go, List<Behaviour> active)
		{
			if (!go.live || go.destroyed) return;
			bool on = go.activeInHierarchy;
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b is null) continue;
				if (on) active.Add(b);
				else if (b.enableCalled)
				{
					b.enableCalled = false;
					Call(b, "OnDisable", false, null);
				}
			}
			if (!on)
				foreach (Coroutine r in routines)
					if (ReferenceEquals(r.owner.gameObject, go)) r.done = true;
			foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, active);
		}

		internal static void ComponentAdded(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b is null) return;
			behaviours.Add(b);
			if (!c.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Call(b, "Awake", false, null);
			if (!b.enableCalled && Running(b))
			{
				b.enableCalled = true;
				Call(b, "OnEnable", false, null);
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!b.gameObject.live || !b.awoken || !Alive(b) || !b.gameObject.activeInHierarchy) return;
			if (b.enabled && !b.enableCalled)
			{
				b.enableCalled = true;
				Call(b, "OnEnable", false, null);
			}
			else if (!b.enabled && b.enableCalled)
			{
				b.enableCalled = false;
				Call(b, "OnDisable", false, null);
			}
		}

		// ---- destruction ----

		internal static void MarkDestroy(Object obj)
		{
			if (obj is null || obj.destroyed || toDestroy.Contains(obj)) return;
			toDestroy.Add(obj);
		}

		static void FlushDestroy()
		{
			while (toDestroy.Count > 0)
			{
				Object obj = toDestroy[0];
				toDestroy.RemoveAt(0);
				if (!obj.destroyed) DestroyNow(obj);
			}
			live.RemoveAll(go => go.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (comp is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + comp.name + "'.");
				return;
			}
			List<Component> doomed = new List<Component>();
			if (!(go is null)) CollectComponents(go, doomed);
			else if (!(comp is null)) doomed.Add(comp);
			foreach (Component c in doomed)
			{
				Behaviour b = c as Behaviour;
				if (!(b is null) && b.enableCalled)
				{
					b.enableCalled = false;
					Call(b, "OnDisable", false, null);
				}
			}
			foreach (Component c in doomed)
			{
				Behaviour b = c as Behaviour;
				if (!(b is null) && b.awoken) Call(b, "OnDestroy", false, null);
			}
			foreach (Component c in doomed)
			{
				c.destroyed = true;
				c.gameObject.destroyed |= !(go is null);
			}
			if (!(go is null)) go.transform.SetParentQuietly(null);
			else comp.gameObject.components.Remove(comp);
			foreach (Coroutine r in routines)
				if (r.owner.destroyed) r.done = true;
			foreach (Pending p in invokes)
				if (p.owner.destroyed) p.done = true;
		}

		static void CollectComponents(GameObject go, List<Component> into)
		{
			into.AddRange(go.components);
			foreach (Transform child in go.transform.children) CollectComponents(child.gameObject, into);
		}

		// ---- calling scripts by name ----

		/// <summary>Methods of that name from the concrete type down to the script base, private included.</summary>
		static MethodInfo[] Methods(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && !m.IsGenericMethodDefinition) list.Add(m);
			found = list.ToArray();
			methodCache[(type, name)] = found;
			return found;
		}

		/// <summary>
		/// The overload that fits: with an argument, one parameter that takes it, else none; with a
		/// null argument or none, no parameters first. Null when nothing fits.
		/// </summary>
		static MethodInfo Pick(MethodInfo[] methods, bool hasArg, object arg, out object[] args)
		{
			args = null;
			MethodInfo none = null, one = null;
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0 && none == null) none = m;
				if (ps.Length == 1 && hasArg && one == null)
				{
					Type pt = ps[0].ParameterType;
					if (arg == null ? !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null : pt.IsInstanceOfType(arg)) one = m;
				}
			}
			if (one != null && (arg != null || none == null))
			{
				args = new[] { arg };
				return one;
			}
			return none;
		}

		/// <summary>
		/// Calls the method by name; one returning IEnumerator starts as a coroutine. False when the
		/// script has no method of that name (a name without a fitting overload is logged and counts as found).
		/// </summary>
		static bool Call(Behaviour b, string name, bool hasArg, object arg)
		{
			MethodInfo[] methods = Methods(b.GetType(), name);
			if (methods.Length == 0) return false;
			MethodInfo m = Pick(methods, hasArg, arg, out object[] args);
			if (m == null)
			{
				Debug.LogError("Failed to call function " + name + " of class " + b.GetType().Name + ": no overload takes " +
					(hasArg ? (arg == null ? "null" : arg.GetType().Name) : "no argument") + ".");
				return true;
			}
			object result;
			try
			{
				result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				LogException(e, b, name);
				return true;
			}
			MonoBehaviour mb = b as MonoBehaviour;
			if (result is IEnumerator routine && !(mb is null)) StartRoutine(mb, routine, name);
			return true;
		}

		static void LogException(Exception e, Component where, string method)
		{
			string trace = e.StackTrace ?? "";
			int end = trace.IndexOfAny(new[] { '\r', '\n' });
			if (end >= 0) trace = trace.Substring(0, end);
			int file = trace.IndexOf(" in ", StringComparison.Ordinal);
			if (file >= 0) trace = trace.Substring(0, file);
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + where.GetType().Name + "." + method + ", " + where.name + ")" +
				(trace.Length > 0 ? " " + trace.Trim() : ""));
		}

		/// <summary>
		/// SendMessage / BroadcastMessage: every MonoBehaviour of the object (and of its descendants
		/// for a broadcast), enabled or not. No receiver and RequireReceiver: an error is logged.
		/// </summary>
		internal static void Send(GameObject go, string name, bool hasArg, object arg, SendMessageOptions options, bool broadcast)
		{
			List<Component> targets = new List<Component>();
			if (broadcast) CollectComponents(go, targets);
			else targets.AddRange(go.components);
			bool received = false;
			foreach (Component c in targets)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (!(mb is null) && !mb.destroyed && Call(mb, name, hasArg, arg)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError((broadcast ? "BroadcastMessage " : "SendMessage ") + name + " has no receiver!");
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float delay)
		{
			invokes.Add(new Pending { owner = owner, methodName = methodName, due = clock + delay });
		}

		// ---- coroutines ----

		/// <summary>Runs the routine at once up to its first yield; the rest runs in later frames.</summary>
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!owner.gameObject.live || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine r = new Coroutine { owner = owner, methodName = methodName };
			r.stack.Push(routine);
			Advance(r);
			if (!r.done) routines.Add(r);
			return r;
		}

		internal static Coroutine StartRoutineByName(MonoBehaviour owner, string methodName, bool hasArg, object arg)
		{
			MethodInfo m = Pick(Methods(owner.GetType(), methodName), hasArg, arg, out object[] args);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return StartRoutine(owner, (IEnumerator)m.Invoke(owner, args), methodName);
		}

		/// <summary>Steps the routine to its next wait: null = next frame, WaitForSeconds, a Coroutine, or a nested IEnumerator.</summary>
		static void Advance(Coroutine r)
		{
			r.waitFor = null;
			while (!r.done)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					LogException(e, r.owner, r.methodName ?? "coroutine");
					r.done = true;
					break;
				}
				if (r.done) break;	// its object went inactive meanwhile
				if (!more)
				{
					r.stack.Pop();
					if (r.stack.Count == 0) r.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					r.stack.Push(nested);
					continue;
				}
				r.yieldFrame = Frame;
				r.wakeTime = y is WaitForSeconds w ? clock + w.seconds : 0;
				r.waitFor = y as Coroutine;
				return;
			}
		}
	}
}
