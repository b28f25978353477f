/*
 * Bends UI text along an AnimationCurve by raising each vertex by the curve's value at its
 * horizontal position, times strength. ModifyMesh takes a horizontal span from either the
 * RectTransform rect or the vertices' own extent, maps each vertex x into 0–1 across it and
 * rewrites the stream. The curve and strength setters mark vertices dirty so the mesh is rebuilt.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[AddComponentMenu("UI/ToJ Effects/Curve Effect", 6)]
[RequireComponent(typeof(Text))]
public class CurveEffect : BaseMeshEffect
{
	[SerializeField] private CurveMode m_CurveMode;

	/// <summary>
	/// Default arch: 0 at both ends and 0.5 at the middle.
	/// </summary>
	[SerializeField] private AnimationCurve m_Curve = new AnimationCurve(
      new Keyframe(0, 0, 0, 2),
      new Keyframe(1, 0, -2, 0)
  );

	[SerializeField] private float m_Strength = 1.0f;
	
	protected CurveEffect()
	{ }
	
	public AnimationCurve curve
	{
		get { return m_Curve; }
		set
		{
			// Compared by reference, so editing keys on the returned curve in place doesn't
			// trigger a rebuild.
			if (m_Curve == value)
				return;
			
			m_Curve = value;
			if (graphic != null)
				graphic.SetVerticesDirty();
		}
	}
	
	public float strength
	{
		get { return m_Strength; }
		set
		{
			if (m_Strength == value)
				return;
			
			m_Strength = value;
			if (graphic != null)
				graphic.SetVerticesDirty();
		}
	}
	
	public override void ModifyMesh(VertexHelper vh)
	{
		if (!IsActive())
			return;
		
		List<UIVertex> verts = new List<UIVertex>();
		vh.GetUIVertexStream(verts);
		
		if (verts.Count == 0)
			return;
		
		Vector2 vert_start = Vector2.zero;
		Vector2 vert_end = Vector2.zero;
		
		if (m_CurveMode == CurveMode.FullRect)
		{
			var rt = GetComponent<RectTransform>().rect;
			
			vert_start = new Vector2(rt.xMin, rt.yMax);
			vert_end = new Vector2(rt.xMax, rt.yMin);
		}
		else
		{
			// Seeded from the first and last vertices, then widened to the leftmost and rightmost
			// x of all vertices.
			vert_start = verts[0].position;
			vert_end = verts[verts.Count - 1].position;
			
			for (int i = 0; i < verts.Count; ++i)
			{
				if (verts[i].position.x < vert_start.x)
					vert_start.x = verts[i].position.x;
				
				if (verts[i].position.y > vert_start.y)
					vert_start.y = verts[i].position.y;
				
				if (verts[i].position.x > vert_end.x)
					vert_end.x = verts[i].position.x;
				
				if (verts[i].position.y < vert_end.y)
					vert_end.y = verts[i].position.y;
			}
		}
		
		float lengthX = vert_end.x - vert_start.x;
		
		for (int i = 0; i < verts.Count; ++i)
		{
			UIVertex tempVertex = verts[i];
			// Example: a span 200 wide, a vertex 100 in from the left edge, the default curve and
			// strength 40 give t = 0.5, so the vertex is raised by 0.5 × 40 = 20.
			tempVertex.position.y += curve.Evaluate((tempVertex.position.x - vert_start.x) / lengthX) * strength;
			verts[i] = tempVertex;
		}
		
		vh.Clear();
		vh.AddUIVertexTriangleStream(verts);
	}
	
	public enum CurveMode
	{
		TextArea = 0,
		FullRect = 1,
	}
	
}
