// Stands in for the engine's UI-side types: Canvas, CanvasGroup, RectTransformUtility (screen/rect maths), Font and the text enums.
namespace UnityEngine
{
	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour
	{
		public delegate void WillRenderCanvases();

		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public float planeDistance { get; set; } = 100f;
		public bool overrideSorting { get; set; }
		public int sortingOrder { get; set; }
		public float scaleFactor { get; set; } = 1f;

		// The topmost canvas among this one and the canvases above it.
		public Canvas rootCanvas
		{
			get
			{
				Canvas root = this;
				for (Transform t = transform.parent; t != null; t = t.parent)
				{
					Canvas c = t.GetComponent<Canvas>();
					if (c != null) root = c;
				}
				return root;
			}
		}

		// The order it draws in: its own when it overrides sorting or is a root, else that of the canvas above.
		internal int SortingOrder
		{
			get
			{
				Canvas c = this;
				while (!c.overrideSorting && c.transform.parent != null)
				{
					Canvas up = c.transform.parent.GetComponentInParent<Canvas>();
					if (up == null) break;
					c = up;
				}
				return c.sortingOrder;
			}
		}
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}

	// A screen point becomes a ray into the scene: through the camera, or with no camera straight along +z
	// from the point itself (screen-space overlay: screen pixels are world units).
	public static class RectTransformUtility
	{
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam) =>
			ScreenPointToLocal(rect, screenPoint, cam, out Vector2 local) && rect.rect.Contains(local);

		// Where the ray meets the rect's plane; false when it runs parallel to it.
		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			worldPoint = Vector3.zero;
			Ray ray = cam != null ? cam.ScreenPointToRay(screenPoint) : new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward);
			Vector3 normal = rect.rotation * Vector3.back;
			float d = Vector3.Dot(ray.direction, normal);
			if (Mathf.Abs(d) < 1e-6f) return false;
			worldPoint = ray.GetPoint(Vector3.Dot(rect.position - ray.origin, normal) / d);
			return true;
		}

		internal static bool ScreenPointToLocal(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 local)
		{
			local = Vector2.zero;
			if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out Vector3 world)) return false;
			local = rect.InverseTransformPoint(world);
			return true;
		}
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	// No glyphs are rendered: character sizes come from the engine's text width model (TextGenerator).
	public sealed class Font : Object
	{
		public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }

		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
		{
			float w = new TextGenerator().GetPreferredWidth(ch.ToString(), new TextGenerationSettings { fontSize = size, scaleFactor = 1f });
			info = new CharacterInfo { advance = Mathf.RoundToInt(w) };
			return true;
		}
	}
}
