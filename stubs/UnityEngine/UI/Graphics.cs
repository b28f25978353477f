// Stands in for the UI graphics (Graphic, Image, RawImage, Text), the vertex builder and mesh effects, and masks: they keep state and draw nothing.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[DisallowMultipleComponent]
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		static Material s_DefaultUI;

		[SerializeField] protected Material m_Material;
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] internal bool m_RaycastTarget = true;

		public static Material defaultGraphicMaterial => s_DefaultUI ??= new Material(Shader.Find("UI/Default"));

		public virtual Color color { get => m_Color; set => m_Color = value; }
		// With no material of its own the graphic uses the default one.
		public virtual Material material { get => m_Material != null ? m_Material : defaultGraphicMaterial; set => m_Material = value; }
		public RectTransform rectTransform => transform as RectTransform;
		// The nearest canvas above (or on) this object.
		public Canvas canvas => GetComponentInParent<Canvas>();

		// Nothing draws, so there is no mesh to rebuild.
		public virtual void SetVerticesDirty() { }

		public Rect GetPixelAdjustedRect() => rectTransform.rect;

		// A quad over the rect in the graphic's color.
		protected virtual void OnPopulateMesh(VertexHelper vh)
		{
			Rect r = GetPixelAdjustedRect();
			Color32 c = color;
			vh.Clear();
			vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0f, 0f));
			vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0f, 1f));
			vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1f, 1f));
			vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1f, 0f));
			vh.AddTriangle(0, 1, 2);
			vh.AddTriangle(2, 3, 0);
		}
	}

	public class Image : Graphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
		public enum OriginHorizontal { Left, Right }
		public enum OriginVertical { Bottom, Top }

		[SerializeField] Sprite m_Sprite;
		[SerializeField] Type m_Type;
		[SerializeField] FillMethod m_FillMethod = FillMethod.Radial360;
		[SerializeField] int m_FillOrigin;
		[SerializeField] float m_FillAmount = 1f;

		public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
		public Type type { get => m_Type; set => m_Type = value; }
		public FillMethod fillMethod { get => m_FillMethod; set => m_FillMethod = value; }
		public int fillOrigin { get => m_FillOrigin; set => m_FillOrigin = value; }
		public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
		public float alphaHitTestMinimumThreshold { get; set; }

		// The sprite's size in pixels (its texture's here: sprites keep no rect of their own).
		internal Vector2 spriteSize => m_Sprite != null && m_Sprite.texture != null ? new Vector2(m_Sprite.texture.width, m_Sprite.texture.height) : Vector2.zero;

		// Sizes the rect to the sprite, with the anchors collapsed to anchorMin.
		public void SetNativeSize()
		{
			if (m_Sprite == null) return;
			RectTransform rt = rectTransform;
			rt.anchorMax = rt.anchorMin;
			rt.sizeDelta = spriteSize;
		}
	}

	public class RawImage : Graphic
	{
		[SerializeField] Texture m_Texture;
		[SerializeField] Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

		public Texture texture { get => m_Texture; set => m_Texture = value; }
		public Texture mainTexture => m_Texture;
		public Rect uvRect { get => m_UVRect; set => m_UVRect = value; }
	}

	// Sizes come from the engine's text width model (TextGenerator): nothing renders, so no glyphs are measured.
	public class Text : Graphic
	{
		static readonly Regex s_Tags = new Regex(@"</?(b|i|color|size|material|quad)\b[^>]*>");

		[SerializeField] protected string m_Text = "";
		[SerializeField] Font m_Font;
		[SerializeField] int m_FontSize = 14;
		[SerializeField] FontStyle m_FontStyle;
		[SerializeField] bool m_RichText = true;
		[NonSerialized] TextGenerator m_Generator;

		// A new text re-runs the layout controllers (size fitters) of this object.
		public virtual string text
		{
			get => m_Text;
			set
			{
				value ??= "";
				if (m_Text == value) return;
				m_Text = value;
				if (IsActive()) LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
			}
		}
		public Font font { get => m_Font; set => m_Font = value; }
		public int fontSize { get => m_FontSize; set => m_FontSize = value; }
		public FontStyle fontStyle { get => m_FontStyle; set => m_FontStyle = value; }
		public bool supportRichText { get => m_RichText; set => m_RichText = value; }

		public TextGenerator cachedTextGenerator => m_Generator ??= new TextGenerator();
		public float pixelsPerUnit { get { Canvas c = canvas; return c != null ? c.rootCanvas.scaleFactor : 1f; } }
		public TextGenerationSettings GetGenerationSettings(Vector2 extents) => new TextGenerationSettings { fontSize = m_FontSize, scaleFactor = pixelsPerUnit };

		// The widest line, unwrapped.
		public virtual float preferredWidth
		{
			get { float w = 0f; foreach (string line in Lines(0f)) w = Mathf.Max(w, Width(line)); return w; }
		}
		// One font size per line, lines wrapped (at any character) to the rect's width.
		public virtual float preferredHeight => Lines(rectTransform.rect.width).Count * m_FontSize;

		float Width(string s) => cachedTextGenerator.GetPreferredWidth(s, new TextGenerationSettings { fontSize = m_FontSize, scaleFactor = 1f });

		// The shown text (rich-text tags dropped) split at line breaks and, with a width, wrapped to it.
		List<string> Lines(float wrapWidth)
		{
			var lines = new List<string>();
			string s = m_RichText ? s_Tags.Replace(m_Text, "") : m_Text;
			if (s.Length == 0) return lines;
			foreach (string para in s.Split('\n'))
			{
				int start = 0;
				float w = 0f;
				for (int i = 0; i < para.Length; i++)
				{
					float a = Width(para[i].ToString());
					if (wrapWidth > 0f && i > start && w + a > wrapWidth) { lines.Add(para.Substring(start, i - start)); start = i; w = 0f; }
					w += a;
				}
				lines.Add(para.Substring(start));
			}
			return lines;
		}
	}

	// Vertices and triangle indices of a graphic's mesh.
	public class VertexHelper
	{
		readonly List<UIVertex> m_Verts = new List<UIVertex>();
		readonly List<int> m_Indices = new List<int>();

		public void Clear() { m_Verts.Clear(); m_Indices.Clear(); }
		public void AddVert(Vector3 position, Color32 color, Vector2 uv0) => m_Verts.Add(new UIVertex { position = position, color = color, uv0 = uv0 });
		public void AddTriangle(int idx0, int idx1, int idx2) { m_Indices.Add(idx0); m_Indices.Add(idx1); m_Indices.Add(idx2); }

		// Three vertices per triangle, in triangle order.
		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			foreach (int i in m_Indices) stream.Add(m_Verts[i]);
		}

		// Adds the vertices and makes each three in a row a triangle.
		public void AddUIVertexTriangleStream(List<UIVertex> verts)
		{
			int first = m_Verts.Count;
			m_Verts.AddRange(verts);
			for (int i = 0; i < verts.Count; i++) m_Indices.Add(first + i);
		}
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
		protected Graphic graphic => GetComponent<Graphic>();
		public abstract void ModifyMesh(VertexHelper vh);
	}

	public class Shadow : BaseMeshEffect
	{
		[SerializeField] Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
		[SerializeField] Vector2 m_EffectDistance = new Vector2(1f, -1f);

		protected Shadow() { }

		public Color effectColor { get => m_EffectColor; set => m_EffectColor = value; }
		public Vector2 effectDistance { get => m_EffectDistance; set => m_EffectDistance = value; }

		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive()) return;
			var verts = new List<UIVertex>();
			vh.GetUIVertexStream(verts);
			ApplyShadowZeroAlloc(verts, effectColor, 0, verts.Count, effectDistance.x, effectDistance.y);
			vh.Clear();
			vh.AddUIVertexTriangleStream(verts);
		}

		// Appends a copy of verts[start, end) and turns the originals into the shadow: moved by (x, y), in the
		// color with its alpha scaled by the vertex's own. The appended copies draw on top.
		protected void ApplyShadowZeroAlloc(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
		{
			for (int i = start; i < end; i++)
			{
				UIVertex v = verts[i];
				verts.Add(v);
				v.position = new Vector3(v.position.x + x, v.position.y + y, v.position.z);
				Color32 c = color;
				c.a = (byte)(c.a * verts[i].color.a / 255);
				v.color = c;
				verts[i] = v;
			}
		}
	}

	public class Outline : Shadow
	{
		protected Outline() { }
	}

	[RequireComponent(typeof(RectTransform))]
	public class Mask : UIBehaviour
	{
		[SerializeField] bool m_ShowMaskGraphic = true;

		public bool showMaskGraphic { get => m_ShowMaskGraphic; set => m_ShowMaskGraphic = value; }
	}

	[RequireComponent(typeof(RectTransform))]
	public class RectMask2D : UIBehaviour { }
}
