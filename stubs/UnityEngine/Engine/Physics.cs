// Stands in for the engine's physics: colliders keep their settings and no physics scene is simulated, so raycasts hit nothing.
namespace UnityEngine
{
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			return false;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) => new RaycastHit[0];
	}

	public struct RaycastHit
	{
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
