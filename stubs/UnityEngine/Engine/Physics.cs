// Stands in for the engine's physics: colliders keep their settings and no physics scene is simulated. Raycast hits
// nothing; RaycastAll (the pointer's pick of scene objects) hits the active box colliders, each the box its size and
// the object's scale give round the object's position.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			return false;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			var hits = new List<RaycastHit>();
			foreach (GameObject go in GameObject.Snapshot())
			{
				if (go.m_destroyed || !go.activeInHierarchy) continue;
				foreach (BoxCollider box in go.GetComponents<BoxCollider>())
				{
					if (!box.enabled) continue;
					Vector3 half = Vector3.Scale(box.size, go.transform.localScale) * 0.5f, centre = go.transform.position;
					float near = 0f, far = maxDistance;
					for (int i = 0; i < 3 && near <= far; i++)
					{
						float lo = (centre[i] - Math.Abs(half[i]) - ray.origin[i]) / ray.direction[i];
						float hi = (centre[i] + Math.Abs(half[i]) - ray.origin[i]) / ray.direction[i];
						if (float.IsNaN(lo) || float.IsNaN(hi)) near = float.PositiveInfinity;
						near = Math.Max(near, Math.Min(lo, hi));
						far = Math.Min(far, Math.Max(lo, hi));
					}
					if (near <= far) hits.Add(new RaycastHit(ray.origin + ray.direction * near, box));
				}
			}
			return hits.ToArray();
		}
	}

	public struct RaycastHit
	{
		internal RaycastHit(Vector3 point, Collider collider) { this.point = point; this.collider = collider; }

		public Vector3 point { get; }
		public Collider collider { get; }
		public Transform transform => collider != null ? collider.transform : null;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
	}
}
