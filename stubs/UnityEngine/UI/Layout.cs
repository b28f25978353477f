// Stands in for the UI layout system (controllers, rebuilder, layout sizes, grid group), the canvas scaler and the graphic raycaster.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public interface ILayoutController
	{
		void SetLayoutHorizontal();
		void SetLayoutVertical();
	}
	public interface ILayoutSelfController : ILayoutController { }
	public interface ILayoutGroup : ILayoutController { }

	// Layout runs at once (there is no canvas update pass here): the horizontal pass over the layout root and,
	// below every object that has controllers, its children; then the vertical pass.
	public static class LayoutRebuilder
	{
		static readonly HashSet<RectTransform> s_Running = new HashSet<RectTransform>();

		// Lays out from the topmost of the unbroken chain of parents that hold a layout group.
		public static void MarkLayoutForRebuild(RectTransform rect)
		{
			if (rect == null) return;
			RectTransform root = rect;
			while (root.parent is RectTransform p && Controllers(p).Exists(c => c is ILayoutGroup)) root = p;
			ForceRebuildLayoutImmediate(root);
		}

		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
		{
			// A controller that resizes its rect may ask for layout again; that request is already being served.
			if (layoutRoot == null || !s_Running.Add(layoutRoot)) return;
			try
			{
				Walk(layoutRoot, c => c.SetLayoutHorizontal());
				Walk(layoutRoot, c => c.SetLayoutVertical());
			}
			finally { s_Running.Remove(layoutRoot); }
		}

		// Self controllers before groups, then the children.
		static void Walk(RectTransform rect, System.Action<ILayoutController> pass)
		{
			List<ILayoutController> list = Controllers(rect);
			if (list.Count == 0) return;
			foreach (ILayoutController c in list) if (c is ILayoutSelfController) pass(c);
			foreach (ILayoutController c in list) if (!(c is ILayoutSelfController)) pass(c);
			for (int i = 0; i < rect.childCount; i++) if (rect.GetChild(i) is RectTransform child) Walk(child, pass);
		}

		static List<ILayoutController> Controllers(RectTransform rect)
		{
			var list = new List<ILayoutController>();
			foreach (Component c in rect.GetComponents<Component>())
				if (c is ILayoutController lc && (!(c is Behaviour b) || b.isActiveAndEnabled)) list.Add(lc);
			return list;
		}
	}

	// Sizes an object's layout elements ask for. The elements here are Text (its preferred size) and Image
	// (its sprite's size when simple or filled); neither has a minimum size.
	public static class LayoutUtility
	{
		public static float GetMinSize(RectTransform rect, int axis) => 0f;
		public static float GetPreferredSize(RectTransform rect, int axis) => axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect);
		public static float GetPreferredWidth(RectTransform rect) => Preferred(rect, 0);
		public static float GetPreferredHeight(RectTransform rect) => Preferred(rect, 1);

		static float Preferred(RectTransform rect, int axis)
		{
			float size = 0f;
			foreach (Component c in rect.GetComponents<Component>())
			{
				if (c is Behaviour b && !b.isActiveAndEnabled) continue;
				if (c is Text t) size = Mathf.Max(size, axis == 0 ? t.preferredWidth : t.preferredHeight);
				else if (c is Image i && (i.type == Image.Type.Simple || i.type == Image.Type.Filled)) size = Mathf.Max(size, i.spriteSize[axis]);
			}
			return size;
		}
	}

	// Keeps its settings; children are not arranged here.
	public class GridLayoutGroup : UIBehaviour
	{
		[SerializeField] Vector2 m_CellSize = new Vector2(100f, 100f);
		[SerializeField] Vector2 m_Spacing = Vector2.zero;
		[SerializeField] TextAnchor m_ChildAlignment;

		public Vector2 cellSize { get => m_CellSize; set => m_CellSize = value; }
		public Vector2 spacing { get => m_Spacing; set => m_Spacing = value; }
		public TextAnchor childAlignment { get => m_ChildAlignment; set => m_ChildAlignment = value; }
	}

	[RequireComponent(typeof(Canvas))]
	public class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }

		[SerializeField] ScaleMode m_UiScaleMode;
		[SerializeField] Vector2 m_ReferenceResolution = new Vector2(800f, 600f);
		[SerializeField] float m_MatchWidthOrHeight;

		public ScaleMode uiScaleMode { get => m_UiScaleMode; set => m_UiScaleMode = value; }
		public Vector2 referenceResolution { get => m_ReferenceResolution; set => m_ReferenceResolution = value; }
		public float matchWidthOrHeight { get => m_MatchWidthOrHeight; set => m_MatchWidthOrHeight = value; }

		// Each frame sets the canvas scale factor: with ScaleWithScreenSize the screen over the reference
		// resolution, blended (in log scale) between width and height by matchWidthOrHeight; otherwise 1.
		protected virtual void Update()
		{
			Canvas c = GetComponent<Canvas>();
			if (c == null) return;
			c.scaleFactor = m_UiScaleMode != ScaleMode.ScaleWithScreenSize ? 1f : Mathf.Pow(2f, Mathf.Lerp(
				Mathf.Log(Screen.width / m_ReferenceResolution.x, 2f), Mathf.Log(Screen.height / m_ReferenceResolution.y, 2f), m_MatchWidthOrHeight));
		}
	}

	[RequireComponent(typeof(Canvas))]
	public class GraphicRaycaster : UIBehaviour
	{
		// The enabled graphics of this canvas that take raycasts and hold the point; depth is the drawing order
		// within the root canvas. A canvas (screen space, the only kind) covers the screen: its origin at the
		// screen's centre, a unit a pixel over its scale factor; nothing is placed before its camera.
		internal void Raycast(PointerEventData eventData, List<RaycastResult> results)
		{
			Canvas canvas = GetComponent<Canvas>();
			if (canvas == null) return;
			Vector2 pixel = eventData.position;
			Vector2 point = canvas.rootCanvas.transform.TransformPoint(new Vector3(pixel.x - Screen.width / 2f, pixel.y - Screen.height / 2f) / canvas.rootCanvas.scaleFactor);
			int order = canvas.SortingOrder;
			Graphic[] all = canvas.rootCanvas.GetComponentsInChildren<Graphic>();
			for (int i = 0; i < all.Length; i++)
			{
				Graphic g = all[i];
				if (g.enabled && g.m_RaycastTarget && g.canvas == canvas && Hit(g.rectTransform, point))
					results.Add(new RaycastResult { gameObject = g.gameObject, depth = i, sortingOrder = order });
			}
		}

		// Inside the rect and every enclosing Mask or RectMask2D, no enclosing object scaled to nothing, and no
		// enclosing CanvasGroup (up to one that ignores its parents) blocks raycasts.
		// The point is in the canvas's own space, as RectTransformUtility reads a point with no camera.
		static bool Hit(RectTransform rect, Vector2 point)
		{
			if (!RectTransformUtility.RectangleContainsScreenPoint(rect, point, null)) return false;
			bool groups = true;
			for (Transform t = rect; t != null; t = t.parent)
			{
				if (t.localScale.x == 0f || t.localScale.y == 0f) return false;
				CanvasGroup g = t.GetComponent<CanvasGroup>();
				if (groups && g != null && g.enabled)
				{
					if (!g.blocksRaycasts) return false;
					if (g.ignoreParentGroups) groups = false;
				}
				Mask m = t.GetComponent<Mask>();
				RectMask2D m2 = t.GetComponent<RectMask2D>();
				if (((m != null && m.enabled) || (m2 != null && m2.enabled)) && !RectTransformUtility.RectangleContainsScreenPoint((RectTransform)t, point, null)) return false;
			}
			return true;
		}
	}
}

// A chat layout file imports this namespace and uses nothing from it; the type only makes the namespace exist.
namespace UnityEngine.UI.CoolDrag
{
	static class NamespaceMarker { }
}
