/*
 * Keeps a MeshFilter showing a sector built by SectorMeshCreator from the inspector fields,
 * rebuilding it every frame. It also draws the same mesh as world-space wireframe gizmos, gray
 * normally and green when selected.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class SectorMesh : MonoBehaviour {
	MeshFilter meshFilter;
	public float radius = 2;
	[Range(0, 360)]
	public float angleDegree = 100;
	public int  segDegree = 10;

	public int angleDegreePrecision = 1000;
	
	public int radiusPrecision = 1000;

	SectorMeshCreator creator = new SectorMeshCreator();

	[ExecuteInEditMode]
	void Awake()
	{
		meshFilter = GetComponent<MeshFilter>();
	}

	/// <summary>
	/// Clamps a negative radius to zero before building. The segment count is angleDegree /
	/// segDegree truncated, so 100 and 10 give 10 segments.
	/// </summary>
	void Update()
	{
		if( radius < 0 )
		{
			radius = 0;
 		}

		meshFilter.mesh = creator.CreateMesh(radius, angleDegree, (int)(angleDegree / segDegree), angleDegreePrecision, radiusPrecision);
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.gray;
		DrawMesh();
	}

	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.green;
		DrawMesh();
	}

	void DrawMesh()
	{
		Mesh mesh = creator.CreateMesh(radius, angleDegree, (int)(angleDegree / segDegree), angleDegreePrecision, radiusPrecision);
		int[] triangles = mesh.triangles;
		// Triangles are index triples, so each step of 3 draws the three edges of one triangle
		// after mapping its vertices through this transform.
		for( int i = 0; i < triangles.Length; i += 3 )
		{
			Gizmos.DrawLine(convert2World(mesh.vertices[triangles[i]]), convert2World(mesh.vertices[triangles[i+1]]));
			Gizmos.DrawLine(convert2World(mesh.vertices[triangles[i]]), convert2World(mesh.vertices[triangles[i+2]]));
			Gizmos.DrawLine(convert2World(mesh.vertices[triangles[i+1]]), convert2World(mesh.vertices[triangles[i+2]]));
		}
	}

	Vector3 convert2World(Vector3 src)
	{
		return transform.TransformPoint(src);
	}


}
