using System.Collections.Generic;

/// <summary>
/// A finished ZUIRichText layout kept by RichTextManager: the placed pieces row by row, and the
/// total height in pixels.
/// </summary>
public class RichTextCache
{
	public List<List<ZUIRenderElement>> rendLineArrs;
	public int high;
}
