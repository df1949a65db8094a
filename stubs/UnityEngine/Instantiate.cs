// Stand-in for the Unity engine: Instantiate's deep copy of a GameObject tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// Copies a tree as the engine does: names (root + "(Clone)"), tags, active flags, transforms and
	/// every component's serialized fields (public, or [SerializeField]; not [NonSerialized]) plus
	/// enabled. References into the copied tree point at the copies; plain classes, arrays and lists
	/// are copied deeply with the same remapping. The copy is live at once once the scene is loaded.
	/// </summary>
	static class Cloner
	{
		internal static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> sources = new List<Component>();
			GameObject copy = CopyTree(source, null, map, sources);
			copy.name = source.name + "(Clone)";
			foreach (Component c in sources)
			{
				Component target = (Component)map[c];
				for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
						f.SetValue(target, CopyValue(f.GetValue(c), map));
					}
				}
				if (c is Behaviour b) ((Behaviour)target).SetEnabledQuietly(b.enabled);
			}
			if (EngineHost.SceneLoaded)
			{
				EngineHost.MakeLive(copy);
				EngineHost.Sync(copy);
			}
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map, List<Component> sources)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.tag = source.tag;
			copy.active = source.active;
			Transform from = source.transform, to = copy.transform;
			to.localPosition = from.localPosition;
			to.localScale = from.localScale;
			to.rotation = from.rotation;
			if (!(parent is null)) to.SetParentQuietly(parent);
			map[source] = copy;
			map[from] = to;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(made);
				map[c] = made;
				sources.Add(c);
			}
			foreach (Transform child in from.children) CopyTree(child.gameObject, to, map, sources);
			return copy;
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType) return value;
			if (map.TryGetValue(value, out object known)) return known;
			if (value is Object) return value;	// outside the copied tree: kept
			Type type = value.GetType();
			if (value is Delegate d)
			{
				if (d.Target is Object target && map.TryGetValue(target, out object newTarget) && d.GetInvocationList().Length == 1)
					return Delegate.CreateDelegate(type, newTarget, d.Method);
				return value;
			}
			if (value is Array array && array.Rank == 1)
			{
				Array newArray = Array.CreateInstance(type.GetElementType(), array.Length);
				map[value] = newArray;
				for (int i = 0; i < array.Length; i++) newArray.SetValue(CopyValue(array.GetValue(i), map), i);
				return newArray;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList newList = (IList)Activator.CreateInstance(type);
				map[value] = newList;
				foreach (object item in (IList)value) newList.Add(CopyValue(item, map));
				return newList;
			}
			if (type.Assembly == typeof(object).Assembly) return value;	// other library objects are shared
			object copy = RuntimeHelpers.GetUninitializedObject(type);
			map[value] = copy;
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(copy, CopyValue(f.GetValue(value), map));
			return copy;
		}
	}
}
