/// <summary>
/// One placed piece of a ZUIRichText layout: a run of text on one row, an image or an animation.
/// x and y are measured from the top-left corner of the text box, y growing downward.
/// </summary>
public class ZUIRenderElement
{
	/// <summary>
	/// The element the piece comes from; it carries the colour, size, path and click data.
	/// </summary>
	internal ZUIRichElement element;
	/// <summary>
	/// The characters of a text run that fall on this row; empty for images and animations.
	/// </summary>
	public string txt = string.Empty;
	public float x;
	public float y;
	public float width;
	public float height;
}
