// Stands in for UnityEngine.GameObject: components, activation with its messages, and lookup by name or path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		static readonly HashSet<GameObject> s_live = new HashSet<GameObject>();
		internal readonly List<Component> m_components = new List<Component>();
		internal Transform m_transform;
		internal bool m_activeSelf = true;
		internal bool m_dying;
		internal bool m_dontDestroyOnLoad;

		/// <summary>
		/// Any int is kept here; Unity accepts only layers 0 to 31 and logs an error for other
		/// values.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string can be set here; Unity throws when the tag is not defined in the project's
		/// tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, null, false) { }
		public GameObject(string name, params Type[] components) : this(name, null, false)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, object unused, bool bare)
		{
			this.name = name;
			if (!bare) Attach(new Transform());
			lock (s_live) s_live.Add(this);
		}

		internal static GameObject[] Snapshot()
		{
			lock (s_live) { var a = new GameObject[s_live.Count]; s_live.CopyTo(a); return a; }
		}

		public Transform transform => m_transform;
		public GameObject gameObject => this;
		public bool activeSelf => m_activeSelf;
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_transform; t is not null; t = t.m_parent)
					if (!t.m_go.m_activeSelf) return false;
				return !m_destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			m_activeSelf = value;
			SyncTree();
		}

		// ---- components ----
		internal void Attach(Component c)
		{
			c.m_go = this;
			if (c is Transform t)
			{
				m_transform = t;
				m_components.Insert(0, t);
			}
			else m_components.Add(c);
			if (c is MonoBehaviour mb) FrameLoop.Register(mb);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform)) return m_transform as RectTransform ?? ReplaceTransform();
			if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type) || type == typeof(Transform))
			{
				Debug.LogError("Cannot add component of type " + type.Name + " to " + name);
				return null;
			}
			if (type.IsDefined(typeof(DisallowMultipleComponentAttribute), true) && GetComponent(type) is not null)
			{
				Debug.LogWarning("The component " + type.Name + " can't be added to " + name + " because it already has one.");
				return null;
			}
			foreach (RequireComponentAttribute r in type.GetCustomAttributes(typeof(RequireComponentAttribute), true))
				foreach (Type req in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (req != null && GetComponent(req) is null && !req.IsAbstract) AddComponent(req);
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			SyncComponent(c);
			return c;
		}

		RectTransform ReplaceTransform()
		{
			Transform old = m_transform;
			var rt = new RectTransform();
			rt.m_go = this;
			rt.m_parent = old.m_parent;
			if (old.m_parent is not null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = rt;
			foreach (Transform child in old.m_children) { child.m_parent = rt; rt.m_children.Add(child); }
			rt.localPosition = old.localPosition;
			rt.localRotation = old.localRotation;
			rt.localScale = old.localScale;
			m_components[0] = rt;
			m_transform = rt;
			old.m_children.Clear();
			old.m_parent = null;
			old.m_destroyed = true;
			return rt;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components) if (c is T t) return t;
			return default;
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in m_components) if (c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in m_components) if (c is T t) list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(this, includeInactive, list, true);
			return list.Count > 0 ? list[0] : default;
		}
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(this, includeInactive, list, false);
			return list.ToArray();
		}
		static bool Collect<T>(GameObject go, bool includeInactive, List<T> list, bool first)
		{
			if (!includeInactive && !go.activeInHierarchy) return false;
			foreach (Component c in go.m_components)
				if (c is T t) { list.Add(t); if (first) return true; }
			foreach (Transform child in go.m_transform.m_children)
				if (Collect(child.m_go, includeInactive, list, first) && first) return true;
			return false;
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = m_transform; t is not null; t = t.m_parent)
				if (t.m_go.activeInHierarchy && t.m_go.GetComponent<T>() is T c) return c;
			return default;
		}

		// ---- activation messages ----
		// Brings a component's Awake/OnEnable/OnDisable in line with the object's activity and its enabled flag.
		internal void SyncComponent(Component c)
		{
			if (m_dying || c is not MonoBehaviour mb || mb.m_destroyed) return;
			if (activeInHierarchy && !mb.m_awoken)
			{
				mb.m_awoken = true;
				Messages.Call(mb, "Awake");
			}
			if (mb.m_destroyed || !ReferenceEquals(mb.m_go, this) || m_dying) return;
			bool want = activeInHierarchy && mb.enabled;
			if (want && !mb.m_enabledSent)
			{
				mb.m_enabledSent = true;
				Messages.Call(mb, "OnEnable");
			}
			else if (!want && mb.m_enabledSent)
			{
				mb.m_enabledSent = false;
				Messages.Call(mb, "OnDisable");
			}
			if (!activeInHierarchy) FrameLoop.StopCoroutines(mb, null);
		}

		internal void SyncTree()
		{
			foreach (Component c in m_components.ToArray()) SyncComponent(c);
			foreach (Transform child in m_transform.m_children.ToArray())
				if (!child.m_go.m_destroyed) child.m_go.SyncTree();
		}

		internal override void DestroyNow()
		{
			if (m_destroyed || m_dying) return;
			var all = new List<GameObject>();
			Gather(this, all);
			foreach (GameObject go in all) go.m_dying = true;
			foreach (GameObject go in all)
				foreach (Component c in go.m_components.ToArray())
					if (c is MonoBehaviour mb && mb.m_enabledSent) { mb.m_enabledSent = false; Messages.Call(mb, "OnDisable"); }
			foreach (GameObject go in all)
				foreach (Component c in go.m_components.ToArray())
					if (c is MonoBehaviour mb) mb.Dispose();
			m_transform.m_parent?.m_children.Remove(m_transform);
			foreach (GameObject go in all)
			{
				foreach (Component c in go.m_components) c.m_destroyed = true;
				go.m_destroyed = true;
				lock (s_live) s_live.Remove(go);
			}
		}
		static void Gather(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform child in go.m_transform.m_children) Gather(child.m_go, all);
		}

		// ---- lookup and messages ----
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Snapshot())
			{
				if (go.m_destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.m_transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--)
				{
					t = t.m_parent;
					if (t is null || t.m_go.name != parts[i]) break;
				}
				if (i < 0 && (!name.StartsWith("/") || t.m_parent is null)) return go;
			}
			return null;
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null);
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			bool found = false;
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour mb && !mb.m_destroyed) found |= Messages.CallNamed(mb, methodName, value);
			if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
