// Stands in for UnityEngine.Object and ScriptableObject: identity, names, destroyed-equals-null, Destroy, Instantiate and the Find functions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId;
		[NonSerialized] internal int m_id = Interlocked.Increment(ref s_nextId);
		[NonSerialized] internal bool m_destroyed;
		string m_name = "";

		public string name { get => GetName(); set => SetName(value); }
		internal virtual string GetName() => m_name;
		internal virtual void SetName(string value) => m_name = value;

		public int GetInstanceID() => m_id;
		public override int GetHashCode() => m_id;
		public override bool Equals(object other) => (other is null || other is Object) && this == (Object)other;
		public override string ToString() => Alive(this) ? name + " (" + GetType().FullName + ")" : "null";

		internal static bool Alive(Object o) => o is not null && !o.m_destroyed;

		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, b)) return true;
			if (a is null) return !Alive(b);
			if (b is null) return !Alive(a);
			return false;
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);

		// ---- destruction ----
		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (Alive(obj)) FrameLoop.DestroyLater(obj, t);
		}
		public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);
		/// <summary>
		/// allowDestroyingAssets is ignored here; Unity refuses to destroy an asset unless it is
		/// true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (Alive(obj)) obj.DestroyNow();
		}
		internal virtual void DestroyNow() => m_destroyed = true;

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go is null) return;
			if (go.transform.parent is not null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
			// In this stub the object is only flagged; Unity also moves it into a separate scene
			// that is kept when other scenes load.
			go.m_dontDestroyOnLoad = true;
		}

		// ---- finding ----
		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in FindAll(type)) return o;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object[] FindObjectsOfType(Type type) => new List<Object>(FindAll(type)).ToArray();
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var list = new List<T>();
			foreach (Object o in FindAll(typeof(T))) list.Add((T)o);
			return list.ToArray();
		}
		static IEnumerable<Object> FindAll(Type type)
		{
			foreach (GameObject go in GameObject.Snapshot())
			{
				if (go.m_destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (Component c in go.m_components.ToArray())
					if (!c.m_destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		// ---- instantiation ----
		public static Object Instantiate(Object original) => Clone(original, null, false, false, default, default);
		public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false, false, default, default);
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Clone(original, parent, instantiateInWorldSpace, false, default, default);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, true, true, position, rotation);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Clone(original, parent, true, true, position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Instantiate((Object)original, parent, worldPositionStays);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Instantiate((Object)original, position, rotation, parent);

		static Object Clone(Object original, Transform parent, bool worldStays, bool setPose, Vector3 pos, Quaternion rot)
		{
			if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo is null)
			{
				Object copy = CreateLike(original);
				CopyFields(original, copy, map, 0);
				copy.m_name = original.name + "(Clone)";
				return copy;
			}
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneTree(srcGo, map, pairs);
			foreach (var p in pairs) CopyFields(p.Key, p.Value, map, 0);
			root.name = srcGo.name + "(Clone)";

			// The clone keeps the original's local values; under a parent they stay local, or become world values with worldStays.
			Transform t = root.transform;
			if (parent is not null) t.SetParentNoSync(parent, worldStays);
			if (setPose) { t.position = pos; t.rotation = rot; }
			root.SyncTree();
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var go = new GameObject(src.name, null, true);
			go.m_activeSelf = src.m_activeSelf;
			go.layer = src.layer;
			go.tag = src.tag;
			map[src] = go;
			foreach (Component c in src.m_components)
			{
				var n = (Component)CreateLike(c);
				go.Attach(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in src.transform.m_children)
			{
				Transform ct = CloneTree(child.gameObject, map, pairs).transform;
				ct.m_parent = go.transform;
				go.transform.m_children.Add(ct);
			}
			return go;
		}

		// A fresh instance of the same type: its constructor runs (field initialisers), as when the engine instantiates.
		static Object CreateLike(Object o)
		{
			var n = (Object)New(o.GetType());
			n.m_id = Interlocked.Increment(ref s_nextId);
			return n;
		}

		static object New(Type t) =>
			t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);

		// Fields of stand-in types are copied whole (less [NonSerialized] bookkeeping); fields of game types are
		// copied when the engine would serialize them. References into the cloned hierarchy point to the clones.
		static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (t.Assembly != typeof(Object).Assembly && !IsSerialized(f)) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
				}
		}

		static bool IsSerialized(FieldInfo f) =>
			!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeFieldAttribute), true)) && IsSerializable(f.FieldType);

		static bool IsSerializable(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return true;
			return IsMarkedSerializable(t) && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t) && !t.IsInterface;
		}

		static bool IsMarkedSerializable(Type t) => t.IsDefined(typeof(SerializableAttribute), false);

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v is null) return null;
			if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (v is UnityEventBase) return Activator.CreateInstance(v.GetType(), true);
			Type t = v.GetType();
			if (t.IsArray)
			{
				var a = (Array)((Array)v).Clone();
				if (!t.GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) l.Add(CopyValue(e, map, depth));
				return l;
			}
			// Only classes get a new field-by-field copy. A [Serializable] struct is returned as
			// it is, so an object reference inside it still points to the original's object and a
			// list inside it is shared with the original. Unity remaps such references to the
			// clones and copies the list.
			if (depth < 10 && t.IsClass && IsMarkedSerializable(t) && t.Assembly != typeof(object).Assembly && !(v is Delegate))
			{
				object c = New(t);
				CopyFields(v, c, map, depth + 1);
				return c;
			}
			return v;
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
		public static ScriptableObject CreateInstance(Type type)
		{
			var s = (ScriptableObject)Activator.CreateInstance(type, true);
			Messages.Call(s, "Awake");
			Messages.Call(s, "OnEnable");
			return s;
		}
	}
}
