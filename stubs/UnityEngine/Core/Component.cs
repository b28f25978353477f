// Stands in for UnityEngine.Component, Behaviour and MonoBehaviour: forwarding to the GameObject, the enabled flag, messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject m_go;

		/// <summary>
		/// A destroyed component still returns its game object here, and the lookups below still
		/// search that object; Unity throws a MissingReferenceException when a destroyed component
		/// is used this way.
		/// </summary>
		public GameObject gameObject => m_go;
		public Transform transform => m_go?.m_transform;
		public string tag { get => m_go.tag; set => m_go.tag = value; }
		internal override string GetName() => m_go is null ? base.GetName() : m_go.name;
		internal override void SetName(string value) { if (m_go is null) base.SetName(value); else m_go.name = value; }

		public T GetComponent<T>() => m_go.GetComponent<T>();
		public Component GetComponent(Type type) => m_go.GetComponent(type);
		public Component GetComponent(string type) => m_go.GetComponent(type);
		public T[] GetComponents<T>() => m_go.GetComponents<T>();
		public T GetComponentInChildren<T>() => m_go.GetComponentInChildren<T>();
		public T GetComponentInChildren<T>(bool includeInactive) => m_go.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>() => m_go.GetComponentsInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive) => m_go.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => m_go.GetComponentInParent<T>();

		internal override void DestroyNow()
		{
			if (m_destroyed) return;
			if (m_go is null) { m_destroyed = true; return; }
			if (this is MonoBehaviour mb && !m_go.m_dying)
			{
				if (mb.m_enabledSent) { mb.m_enabledSent = false; Messages.Call(mb, "OnDisable"); }
				mb.Dispose();
			}
			m_go.m_components.Remove(this);
			m_destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;

		public bool enabled
		{
			get => m_enabled;
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				m_go?.SyncComponent(this);
			}
		}
		public bool isActiveAndEnabled => m_enabled && m_go is not null && m_go.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_awoken, m_enabledSent, m_started, m_disposed;

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine is null) throw new NullReferenceException("routine is null");
			if (m_go is null || !m_go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return FrameLoop.StartCoroutine(this, routine);
		}
		public void StopCoroutine(Coroutine routine) { if (routine is not null) FrameLoop.Stop(routine); }
		public void StopCoroutine(IEnumerator routine) => FrameLoop.StopCoroutines(this, routine);
		public void StopAllCoroutines() => FrameLoop.StopCoroutines(this, null);

		public void Invoke(string methodName, float time) => FrameLoop.AddInvoke(this, methodName, time);
		public void CancelInvoke() => FrameLoop.CancelInvoke(this, null);
		public void CancelInvoke(string methodName) => FrameLoop.CancelInvoke(this, methodName);

		// Sends OnDestroy once (to behaviours that had Awake) and drops coroutines and pending invokes.
		internal void Dispose()
		{
			if (m_disposed) return;
			m_disposed = true;
			if (m_awoken) Messages.Call(this, "OnDestroy");
			FrameLoop.StopCoroutines(this, null);
			FrameLoop.CancelInvoke(this, null);
		}
	}

	// Finds and calls the engine messages (Awake, Update, ...) declared on a script, public or not.
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> s_cache = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo Find(Type type, string name, int argc)
		{
			lock (s_cache)
			{
				if (s_cache.TryGetValue((type, name, argc), out MethodInfo found)) return found;
				for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argc) { found = m; break; }
				s_cache[(type, name, argc)] = found;
				return found;
			}
		}

		// Calls a no-argument message if the script has it; an exception is logged and does not escape.
		internal static object Call(Object target, string name, params object[] args)
		{
			MethodInfo m = Find(target.GetType(), name, args.Length);
			return m == null ? null : Invoke(target, m, args);
		}

		internal static object Invoke(Object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { Debug.LogException(e, target); return null; }
		}

		// SendMessage: the method with one argument gets the value, else the method without arguments.
		internal static bool CallNamed(Object target, string name, object value)
		{
			MethodInfo one = Find(target.GetType(), name, 1), none = Find(target.GetType(), name, 0);
			MethodInfo m = value != null ? one ?? none : none ?? one;
			if (m == null) return false;
			Invoke(target, m, m.GetParameters().Length == 1 ? new[] { value } : Array.Empty<object>());
			return true;
		}
	}
}
