// Stands in for UnityEngine.Transform and RectTransform: the hierarchy, local and world position, rotation and scale, and UI rect layout.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform m_parent;
		[NonSerialized] internal List<Transform> m_children = new List<Transform>();
		Vector3 m_localPosition;
		Quaternion m_localRotation = Quaternion.identity;
		Vector3 m_localScale = new Vector3(1f, 1f, 1f);

		internal virtual Vector3 LocalPos { get => m_localPosition; set => m_localPosition = value; }

		// ---- hierarchy ----
		public Transform parent { get => m_parent; set => SetParent(value); }
		public Transform root { get { Transform t = this; while (t.m_parent is not null) t = t.m_parent; return t; } }
		public int childCount => m_children.Count;
		public Transform GetChild(int index) => m_children[index];
		public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();

		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (SetParentNoSync(p, worldPositionStays)) m_go.SyncTree();
		}
		internal bool SetParentNoSync(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, m_parent)) return false;
			if (p is not null && p.IsChildOf(this))
			{
				Debug.LogError("Cannot set the parent of " + name + " to one of its own children.");
				return false;
			}
			Vector3 pos = position, scale = LossyScale;
			Quaternion rot = rotation;
			m_parent?.m_children.Remove(this);
			m_parent = p;
			p?.m_children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p is null ? new Vector3(1f, 1f, 1f) : p.LossyScale;
				m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			return true;
		}
		static float Div(float a, float b) => b == 0f ? 0f : a / b;

		public bool IsChildOf(Transform parent)
		{
			for (Transform t = this; t is not null; t = t.m_parent)
				if (ReferenceEquals(t, parent)) return true;
			return false;
		}

		// Path of direct children names, "a/b/c"; inactive children count.
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.m_children) if (c.name == part) { next = c; break; }
				if (next is null) return null;
				t = next;
			}
			return t;
		}

		/// <summary>
		/// A root transform always reports index 0 here, while Unity reports a root's position
		/// among the scene's root objects.
		/// </summary>
		public int GetSiblingIndex() => m_parent is null ? 0 : m_parent.m_children.IndexOf(this);
		public void SetSiblingIndex(int index)
		{
			// On a root transform this returns without moving anything, while Unity reorders the
			// scene's root objects.
			if (m_parent is null) return;
			List<Transform> list = m_parent.m_children;
			list.Remove(this);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
		}
		public void SetAsFirstSibling() => SetSiblingIndex(0);
		public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

		// ---- local and world pose ----
		public Vector3 localPosition { get => LocalPos; set => LocalPos = value; }
		public Quaternion localRotation { get => m_localRotation; set => m_localRotation = value; }
		public Vector3 localScale { get => m_localScale; set => m_localScale = value; }
		public Vector3 localEulerAngles { get => m_localRotation.eulerAngles; set => m_localRotation = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => m_parent is null ? LocalPos : m_parent.TransformPoint(LocalPos);
			set => LocalPos = m_parent is null ? value : m_parent.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => m_parent is null ? m_localRotation : m_parent.rotation * m_localRotation;
			set => m_localRotation = m_parent is null ? value : Quaternion.Inverse(m_parent.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		internal Vector3 LossyScale => m_parent is null ? m_localScale : Vector3.Scale(m_parent.LossyScale, m_localScale);

		public Vector3 forward
		{
			get => rotation * new Vector3(0f, 0f, 1f);
			set => rotation = Quaternion.LookRotation(value);
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = LocalPos + m_localRotation * Vector3.Scale(m_localScale, p);
			return m_parent is null ? local : m_parent.TransformPoint(local);
		}
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			if (m_parent is not null) p = m_parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(m_localRotation) * (p - LocalPos);
			return new Vector3(Div(v.x, m_localScale.x), Div(v.y, m_localScale.y), Div(v.z, m_localScale.z));
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) =>
			m_localRotation = m_localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(dir, worldUp);
		}

		internal override void DestroyNow() => Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
	}

	public sealed class RectTransform : Transform
	{
		public enum Axis { Horizontal = 0, Vertical = 1 }
		public delegate void ReapplyDrivenProperties(RectTransform driven);

		Vector2 m_anchorMin = new Vector2(0.5f, 0.5f), m_anchorMax = new Vector2(0.5f, 0.5f);
		Vector2 m_pivot = new Vector2(0.5f, 0.5f), m_sizeDelta = new Vector2(100f, 100f);
		Vector2 m_anchoredPosition;
		float m_z;

		public Vector2 anchorMin { get => m_anchorMin; set => m_anchorMin = value; }
		public Vector2 anchorMax { get => m_anchorMax; set => m_anchorMax = value; }
		public Vector2 pivot { get => m_pivot; set => m_pivot = value; }
		public Vector2 sizeDelta { get => m_sizeDelta; set => m_sizeDelta = value; }
		public Vector2 anchoredPosition { get => m_anchoredPosition; set => m_anchoredPosition = value; }

		// The parent's rect, when the parent is a RectTransform.
		Rect ParentRect => m_parent is RectTransform p ? p.rect : new Rect(0f, 0f, 0f, 0f);

		public Rect rect
		{
			get
			{
				Rect pr = ParentRect;
				float w = m_sizeDelta.x + pr.width * (m_anchorMax.x - m_anchorMin.x);
				float h = m_sizeDelta.y + pr.height * (m_anchorMax.y - m_anchorMin.y);
				return new Rect(-m_pivot.x * w, -m_pivot.y * h, w, h);
			}
		}

		// The local position of the point that anchoredPosition is measured from.
		Vector2 AnchorReference
		{
			get
			{
				Rect pr = ParentRect;
				return new Vector2(
					pr.x + pr.width * (m_anchorMin.x + (m_anchorMax.x - m_anchorMin.x) * m_pivot.x),
					pr.y + pr.height * (m_anchorMin.y + (m_anchorMax.y - m_anchorMin.y) * m_pivot.y));
			}
		}

		internal override Vector3 LocalPos
		{
			get { Vector2 r = AnchorReference; return new Vector3(r.x + m_anchoredPosition.x, r.y + m_anchoredPosition.y, m_z); }
			set { Vector2 r = AnchorReference; m_anchoredPosition = new Vector2(value.x - r.x, value.y - r.y); m_z = value.z; }
		}

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			int i = (int)axis;
			Rect pr = ParentRect;
			float parentSize = i == 0 ? pr.width : pr.height;
			Vector2 d = m_sizeDelta;
			d[i] = size - parentSize * (m_anchorMax[i] - m_anchorMin[i]);
			m_sizeDelta = d;
		}
	}
}
