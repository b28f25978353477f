using UnityEngine;

/// <summary>
/// Builds the flat sector mesh for SectorMesh: a fan on the XZ plane around the origin, centred on
/// +Z. The last mesh is kept and returned again while radius and angle round to the same values at
/// their precisions and the segment count is unchanged.
/// </summary>
public class SectorMeshCreator
{
	private float radius;
	private float angleDegree;
	private int segments;

	private Mesh cacheMesh;

	public Mesh CreateMesh(float radius, float angleDegree, int segments, int angleDegreePrecision, int radiusPrecision)
	{
		if (checkDiff(radius, angleDegree, segments, angleDegreePrecision, radiusPrecision))
		{
			cacheMesh = create(radius, angleDegree, segments);
			this.radius = radius;
			this.angleDegree = angleDegree;
			this.segments = segments;
		}
		return cacheMesh;
	}

	private bool checkDiff(float radius, float angleDegree, int segments, int angleDegreePrecision, int radiusPrecision)
	{
		return cacheMesh == null || segments != this.segments
			|| (int)(angleDegree * angleDegreePrecision) != (int)(this.angleDegree * angleDegreePrecision)
			|| (int)(radius * radiusPrecision) != (int)(this.radius * radiusPrecision);
	}

	/// <summary>
	/// Vertex 0 is the centre and vertices 1..segments+1 run along the arc from -angle/2 to +angle/2,
	/// so each triangle (0, i, i+1) turns clockwise seen from above and faces up. Fewer than one
	/// segment is drawn as one.
	/// </summary>
	private Mesh create(float radius, float angleDegree, int segments)
	{
		segments = Mathf.Max(1, segments);

		Vector3[] vertices = new Vector3[segments + 2];
		vertices[0] = Vector3.zero;
		float angle = -angleDegree * 0.5f * Mathf.Deg2Rad;
		float angleStep = angleDegree * Mathf.Deg2Rad / segments;
		for (int i = 1; i < vertices.Length; i++)
		{
			vertices[i] = new Vector3(Mathf.Sin(angle) * radius, 0, Mathf.Cos(angle) * radius);
			angle += angleStep;
		}

		int[] triangles = new int[segments * 3];
		for (int i = 0, vi = 1; i < triangles.Length; i += 3, vi++)
		{
			triangles[i] = 0;
			triangles[i + 1] = vi;
			triangles[i + 2] = vi + 1;
		}

		Mesh mesh = new Mesh();
		mesh.vertices = vertices;
		mesh.triangles = triangles;
		return mesh;
	}
}
