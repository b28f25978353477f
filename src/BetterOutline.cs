/*
 * Outlines UI text by drawing eight offset, effect-coloured copies of its vertices behind it: four
 * diagonal and four along the axes. ModifyMesh reads the vertex stream, grows it one pass at a
 * time and writes it back as triangles.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[AddComponentMenu("UI/ToJ Effects/Better Outline", 0)]
[RequireComponent(typeof(Text))]
public class BetterOutline : Shadow
{
	protected BetterOutline()
	{ }

	public override void ModifyMesh(VertexHelper vh)
	{
		if (!IsActive())
			return;
		
		List<UIVertex> verts = new List<UIVertex>();
		vh.GetUIVertexStream(verts);

		int end = verts.Count;
		int start2 = 0;
		int end2 = 0;
		
		for (int x = -1; x <= 1; x++)
		{
			for (int y = -1; y <= 1; y++)
			{
				if (x != 0 && y != 0)
				{
					// Each ApplyShadowZeroAlloc pass offsets and recolours the block holding the
					// unshifted text and appends a fresh copy after it, so start2/end2 always
					// track that newest block.
					start2 = end2;
					end2 = verts.Count;
					// Diagonals use .707 of the distance, so effectDistance (2, 2) gives offsets
					// of about (±1.41, ±1.41).
					ApplyShadowZeroAlloc(verts, effectColor, start2, verts.Count, x * effectDistance.x * .707f, y * effectDistance.y * .707f);
				}
			}
		}
		
		start2 = end2;
		end2 = verts.Count;
		ApplyShadowZeroAlloc(verts, effectColor, start2, verts.Count, -effectDistance.x, 0);
		
		start2 = end2;
		end2 = verts.Count;
		ApplyShadowZeroAlloc(verts, effectColor, start2, verts.Count, effectDistance.x, 0);
		
		start2 = end2;
		end2 = verts.Count;
		ApplyShadowZeroAlloc(verts, effectColor, start2, verts.Count, 0, -effectDistance.y);
		
		start2 = end2;
		end2 = verts.Count;
		ApplyShadowZeroAlloc(verts, effectColor, start2, verts.Count, 0, effectDistance.y);

		if(GetComponent<Text>().material.shader == Shader.Find("Text Effects/Fancy Text"))
		{
			// With 6 text vertices the stream ends at 54: indices 0–47 are outline copies, which
			// get uv1 zeroed, and 48–53 stay as the text.
			for (int i = 0; i < verts.Count - end; i++)
			{
				UIVertex t = verts[i];
				
				t.uv1 = new Vector2(0, 0);
				
				verts[i] = t;
			}
		}
		
		vh.Clear();
		vh.AddUIVertexTriangleStream(verts);
	}
}
