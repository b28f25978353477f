// Stands in for the engine's text and UI-mesh helpers: UIVertex, TextGenerator (a plain width model: half an em per character, a full em for wide CJK ones), CharacterInfo, DrivenRectTransformTracker and RenderMode.
namespace UnityEngine
{
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
		public Vector2 uv0;
		public Vector2 uv1;
	}

	public struct TextGenerationSettings
	{
		public int fontSize;
		public float scaleFactor;
	}

	public class TextGenerator
	{
		// Width in pixels of one line of text at the settings' font size (14 when unset) and scale.
		public float GetPreferredWidth(string str, TextGenerationSettings settings)
		{
			float em = settings.fontSize > 0 ? settings.fontSize : 14, width = 0f;
			foreach (char c in str ?? "") width += c >= 0x2E80 ? em : em * 0.5f;
			return width * (settings.scaleFactor > 0f ? settings.scaleFactor : 1f);
		}
	}

	public struct CharacterInfo
	{
		public int advance { get; set; }
	}

	[System.Flags]
	public enum DrivenTransformProperties { SizeDeltaX = 4096, SizeDeltaY = 8192 }

	// Driven properties are only locked against editing in the editor; a player keeps nothing.
	public struct DrivenRectTransformTracker
	{
		public void Add(Object driver, RectTransform rectTransform, DrivenTransformProperties drivenProperties) { }
		public void Clear() { }
	}

	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1 }
}
