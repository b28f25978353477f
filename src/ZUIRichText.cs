using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public enum RichType
{
	TEXT,
	IMAGE,
	ANIM,
	NEWLINE,
}

/// <summary>
/// Where each row sits across the line width.
/// </summary>
public enum RichAlignType
{
	LEFT,
	CENTER,
	RIGHT,
}

/// <summary>
/// Rich text built from elements (text runs, images, frame animations, line breaks) that are laid
/// out into rows and shown as pooled child nodes. Elements come from insertElement or from markup
/// such as &lt;lab txt=Hi color=#FF0000 data=1/&gt;&lt;img path=atlas,sprite/&gt;&lt;anim path=atlas,a+b fps=5/&gt;.
/// Nothing shows until reloadData. Clicking a piece that carries data sends the data to
/// onClickHandler.
/// </summary>
public class ZUIRichText : MonoBehaviour, IPointerClickHandler
{
	public RichAlignType alignType = RichAlignType.LEFT;
	/// <summary>
	/// Gap between two rows.
	/// </summary>
	public int verticalSpace = 0;
	/// <summary>
	/// Width at which rows wrap; 0 or less uses the width of this object's rect.
	/// </summary>
	public int maxLineWidth = 0;
	public UnityAction<string> onClickHandler;
	public int defaultLabSize = 20;
	public string defaultLabColor = "#FFFFFF";
	/// <summary>
	/// Size of every image and animation.
	/// </summary>
	public int imgWide = 40;
	public int imgHigh = 40;
	/// <summary>
	/// Least height of a row; a row is as tall as its tallest piece otherwise.
	/// </summary>
	public int oneHigt = 0;
	/// <summary>
	/// Outline colour of the text elements inserted with outline.
	/// </summary>
	public string mOutLineColor = "#000000";

	[SerializeField]
	Font m_font;
	public Font font
	{
		get
		{
			// With no font assigned, falls back to Unity's built-in Arial.
			if (m_font == null)
			{
				m_font = Resources.GetBuiltinResource<Font>("Arial.ttf");
			}
			return m_font;
		}
		set
		{
			m_font = value;
		}
	}

	string m_content = string.Empty;
	/// <summary>
	/// Setting content replaces all elements with the parsed markup and shows it at once. Its
	/// layout is shared through RichTextManager with other texts showing the same markup.
	/// </summary>
	public string content
	{
		get
		{
			return m_content;
		}
		set
		{
			m_content = value ?? string.Empty;
			removeAllElements();
			parseRichDefaultString(m_content);
			m_cacheKey = m_content;
			reloadData();
		}
	}

	/// <summary>
	/// Height and width of the last layout.
	/// </summary>
	public int realLineHeight { get; private set; }
	public int realLineWidth { get; private set; }

	static readonly Regex s_tagReg = new Regex(@"<(\w+)\s*(.*?)/>", RegexOptions.Singleline);
	static readonly Regex s_attrReg = new Regex(@"(?:^|\s)(\w+)=");

	List<ZUIRichElement> m_elements = new List<ZUIRichElement>();
	List<List<ZUIRenderElement>> m_rendLineArrs = new List<List<ZUIRenderElement>>();
	/// <summary>
	/// Set only while the elements are exactly the parsed content; inserting by hand clears it, so
	/// such layouts are never cached.
	/// </summary>
	string m_cacheKey;

	Action<ZUIImage, string, string> setImgFunc;
	Func<string, string, Sprite> spriteGetter;

	List<ZUIRichCacheElement> m_textNodes = new List<ZUIRichCacheElement>();
	List<ZUIRichCacheElement> m_imageNodes = new List<ZUIRichCacheElement>();
	List<ZUIRichCacheElement> m_animNodes = new List<ZUIRichCacheElement>();
	List<ZUIRichCacheElement> m_lineNodes = new List<ZUIRichCacheElement>();
	List<KeyValuePair<RectTransform, string>> m_clickAreas = new List<KeyValuePair<RectTransform, string>>();

	#region elements
	public void removeAllElements()
	{
		m_elements.Clear();
		m_cacheKey = null;
	}

	/// <summary>
	/// Appends count line breaks.
	/// </summary>
	public void insertElement(int count)
	{
		for (int i = 0; i < count; i++)
		{
			addElement(new ZUIRichElementNewline());
		}
	}

	/// <summary>
	/// Appends an image; path is "atlas,sprite".
	/// </summary>
	public void insertElement(string path, string data)
	{
		addElement(new ZUIRichElementImage(path, data));
	}

	/// <summary>
	/// Appends a frame animation; path is "atlas,frame1+frame2+...", played at fps frames a second.
	/// </summary>
	public void insertElement(string path, float fps, string data)
	{
		addElement(new ZUIRichElementAnim(path, fps, data));
	}

	/// <summary>
	/// Appends a text run. A '\n' in txt starts a new row. The outline colour applies to the whole
	/// component.
	/// </summary>
	public void insertElement(string txt, Color color, int size, bool underline, bool outline, Color outlineColor, string data)
	{
		if (outline)
		{
			mOutLineColor = "#" + ColorUtility.ToHtmlStringRGBA(outlineColor);
		}
		addElement(new ZUIRichElementText(color, txt ?? string.Empty, size, underline, outline, data));
	}

	void addElement(ZUIRichElement element)
	{
		m_elements.Add(element);
		m_cacheKey = null;
	}
	#endregion

	#region markup
	/// <summary>
	/// Calls callback once per self-closing tag with its name and attributes, in order. Plain text
	/// between tags is passed as a "lab" with only a txt attribute. Attribute values run to the
	/// next " name=", so a txt may hold spaces.
	/// </summary>
	public void parseRichElemString(string src, UnityAction<string, Dictionary<string, string>> callback)
	{
		if (string.IsNullOrEmpty(src) || callback == null)
		{
			return;
		}

		int offset = 0;
		foreach (Match match in s_tagReg.Matches(src))
		{
			if (match.Index > offset)
			{
				callback("lab", new Dictionary<string, string> { { "txt", src.Substring(offset, match.Index - offset) } });
			}
			callback(match.Groups[1].Value, parseAttributes(match.Groups[2].Value));
			offset = match.Index + match.Length;
		}
		if (offset < src.Length)
		{
			callback("lab", new Dictionary<string, string> { { "txt", src.Substring(offset) } });
		}
	}

	/// <summary>
	/// Appends the elements of the markup: lab (txt, color, data, isUnderLine) at defaultLabSize,
	/// and in defaultLabColor when it has no color; img (path, data); anim (path, fps, data).
	/// Other tags are skipped.
	/// </summary>
	public void parseRichDefaultString(string src)
	{
		parseRichElemString(src, (name, attrs) =>
		{
			string data;
			attrs.TryGetValue("data", out data);
			string path;
			attrs.TryGetValue("path", out path);
			switch (name)
			{
				case "lab":
					string txt;
					attrs.TryGetValue("txt", out txt);
					string color;
					if (!attrs.TryGetValue("color", out color) || string.IsNullOrEmpty(color))
					{
						color = defaultLabColor;
					}
					string underLine;
					attrs.TryGetValue("isUnderLine", out underLine);
					insertElement(txt, StringToColor(color), defaultLabSize, underLine == "true", false, StringToColor(mOutLineColor), data);
					break;
				case "img":
					insertElement(path ?? string.Empty, data);
					break;
				case "anim":
					string fps;
					float fs = 0;
					if (attrs.TryGetValue("fps", out fps))
					{
						float.TryParse(fps, NumberStyles.Float, CultureInfo.InvariantCulture, out fs);
					}
					insertElement(path ?? string.Empty, fs, data);
					break;
			}
		});
	}

	Dictionary<string, string> parseAttributes(string body)
	{
		var attrs = new Dictionary<string, string>();
		MatchCollection mc = s_attrReg.Matches(body);
		for (int i = 0; i < mc.Count; i++)
		{
			int start = mc[i].Index + mc[i].Length;
			int end = i + 1 < mc.Count ? mc[i + 1].Index : body.Length;
			string value = body.Substring(start, end - start);
			if (i + 1 == mc.Count)
			{
				value = value.TrimEnd();
			}
			attrs[mc[i].Groups[1].Value] = value.Trim('"');
		}
		return attrs;
	}

	/// <summary>
	/// Reads "#RRGGBB", "#RRGGBBAA", the same without '#', or a colour name; anything else gives
	/// white.
	/// </summary>
	public Color StringToColor(string str)
	{
		Color color;
		if (!string.IsNullOrEmpty(str) && (ColorUtility.TryParseHtmlString(str, out color) || ColorUtility.TryParseHtmlString("#" + str, out color)))
		{
			return color;
		}
		return Color.white;
	}
	#endregion

	#region api
	/// <summary>
	/// Only one loader delegate is active at a time; setting one clears the other.
	/// </summary>
	public void SetSetImageDelegate(Action<ZUIImage, string, string> function)
	{
		setImgFunc = function;
		spriteGetter = null;
	}

	public void SetGetSpriteDelegate(Func<string, string, Sprite> spriteDelegate)
	{
		spriteGetter = spriteDelegate;
		setImgFunc = null;
	}

	public void SetClick(UnityAction<string> click)
	{
		onClickHandler = click;
	}

	/// <summary>
	/// Height of the first row, or of one empty row when nothing is laid out.
	/// </summary>
	public int GetOneHigt()
	{
		if (m_rendLineArrs.Count > 0)
		{
			return (int)rowHeight(m_rendLineArrs[0]);
		}
		return (int)rowHeight(null);
	}

	public int GetShowRow()
	{
		return m_rendLineArrs.Count;
	}

	/// <summary>
	/// Empties the text: elements, layout and shown nodes.
	/// </summary>
	public void Clear()
	{
		m_content = string.Empty;
		removeAllElements();
		m_rendLineArrs = new List<List<ZUIRenderElement>>();
		realLineHeight = 0;
		realLineWidth = 0;
		recycleAll();
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		foreach (var area in m_clickAreas)
		{
			if (area.Key != null && RectTransformUtility.RectangleContainsScreenPoint(area.Key, eventData.position, eventData.pressEventCamera))
			{
				if (onClickHandler != null)
				{
					onClickHandler(area.Value);
				}
				return;
			}
		}
	}
	#endregion

	#region layout
	/// <summary>
	/// Lays the elements out (or takes the shared layout of the same content) and shows them.
	/// </summary>
	public void reloadData()
	{
		float lineWidth = getLineWidth();
		string key = null;
		RichTextCache cache = null;
		if (!string.IsNullOrEmpty(m_cacheKey))
		{
			key = string.Join("|", m_cacheKey, lineWidth, defaultLabSize, defaultLabColor, imgWide, imgHigh, oneHigt, verticalSpace, (int)alignType, m_font != null ? m_font.name : string.Empty);
			cache = RichTextManager.GetInstance().GetRichText(key);
		}

		int high;
		if (cache != null)
		{
			m_rendLineArrs = cache.rendLineArrs;
			high = cache.high;
		}
		else
		{
			m_rendLineArrs = formatText(lineWidth, out high);
			if (key != null)
			{
				RichTextManager.GetInstance().AddRichText(key, m_rendLineArrs, high);
			}
		}

		realLineHeight = high;
		float width = 0;
		foreach (var row in m_rendLineArrs)
		{
			width = Mathf.Max(width, rowWidth(row));
		}
		realLineWidth = Mathf.CeilToInt(width);

		renderNodes();
	}

	float getLineWidth()
	{
		if (maxLineWidth > 0)
		{
			return maxLineWidth;
		}
		RectTransform rt = transform as RectTransform;
		return rt != null ? rt.rect.width : 0;
	}

	/// <summary>
	/// Fills rows left to right and wraps before a piece that would pass lineWidth (no wrapping
	/// when it is 0 or less). Pieces sit on the bottom of their row; rows are then moved across by
	/// alignType.
	/// </summary>
	List<List<ZUIRenderElement>> formatText(float lineWidth, out int high)
	{
		var rows = new List<List<ZUIRenderElement>>();
		high = 0;
		if (m_elements.Count == 0)
		{
			return rows;
		}

		var row = new List<ZUIRenderElement>();
		rows.Add(row);
		float x = 0;
		foreach (var element in m_elements)
		{
			if (element.type == RichType.NEWLINE)
			{
				row = new List<ZUIRenderElement>();
				rows.Add(row);
				x = 0;
			}
			else if (element.type == RichType.TEXT)
			{
				var text = element as ZUIRichElementText;
				var piece = new StringBuilder();
				float pieceX = x;
				font.RequestCharactersInTexture(text.txt, text.fontSize, FontStyle.Normal);
				foreach (char c in text.txt)
				{
					float advance = 0;
					if (c != '\n')
					{
						CharacterInfo info;
						font.GetCharacterInfo(c, out info, text.fontSize, FontStyle.Normal);
						advance = info.advance;
					}
					if (c == '\n' || (lineWidth > 0 && x > 0 && x + advance > lineWidth))
					{
						addText(row, text, piece, pieceX, x);
						row = new List<ZUIRenderElement>();
						rows.Add(row);
						x = 0;
						pieceX = 0;
						if (c == '\n')
						{
							continue;
						}
					}
					piece.Append(c);
					x += advance;
				}
				addText(row, text, piece, pieceX, x);
			}
			else
			{
				if (lineWidth > 0 && x > 0 && x + imgWide > lineWidth)
				{
					row = new List<ZUIRenderElement>();
					rows.Add(row);
					x = 0;
				}
				row.Add(new ZUIRenderElement { element = element, x = x, width = imgWide, height = imgHigh });
				x += imgWide;
			}
		}

		float maxWidth = 0;
		foreach (var r in rows)
		{
			maxWidth = Mathf.Max(maxWidth, rowWidth(r));
		}
		float alignWidth = lineWidth > 0 ? lineWidth : maxWidth;
		float factor = alignType == RichAlignType.CENTER ? 0.5f : (alignType == RichAlignType.RIGHT ? 1f : 0f);

		float top = 0;
		for (int i = 0; i < rows.Count; i++)
		{
			float h = rowHeight(rows[i]);
			float offset = (alignWidth - rowWidth(rows[i])) * factor;
			foreach (var piece in rows[i])
			{
				piece.x += offset;
				piece.y = top + h - piece.height;
			}
			top += h;
			if (i < rows.Count - 1)
			{
				top += verticalSpace;
			}
		}
		high = Mathf.CeilToInt(top);
		return rows;
	}

	void addText(List<ZUIRenderElement> row, ZUIRichElementText text, StringBuilder piece, float from, float to)
	{
		if (piece.Length == 0)
		{
			return;
		}
		row.Add(new ZUIRenderElement { element = text, txt = piece.ToString(), x = from, width = to - from, height = text.fontSize });
		piece.Length = 0;
	}

	float rowHeight(List<ZUIRenderElement> row)
	{
		float h = oneHigt;
		if (row == null || row.Count == 0)
		{
			return Mathf.Max(h, defaultLabSize);
		}
		foreach (var piece in row)
		{
			h = Mathf.Max(h, piece.height);
		}
		return h;
	}

	float rowWidth(List<ZUIRenderElement> row)
	{
		if (row.Count == 0)
		{
			return 0;
		}
		return row[row.Count - 1].x + row[row.Count - 1].width - row[0].x;
	}
	#endregion

	#region nodes
	void renderNodes()
	{
		recycleAll();
		foreach (var row in m_rendLineArrs)
		{
			foreach (var piece in row)
			{
				RectTransform rt = null;
				switch (piece.element.type)
				{
					case RichType.TEXT:
						rt = showText(piece);
						break;
					case RichType.IMAGE:
						rt = showImage(piece);
						break;
					case RichType.ANIM:
						rt = showAnim(piece);
						break;
				}
				if (rt != null && !string.IsNullOrEmpty(piece.element.data))
				{
					m_clickAreas.Add(new KeyValuePair<RectTransform, string>(rt, piece.element.data));
				}
			}
		}
	}

	RectTransform showText(ZUIRenderElement piece)
	{
		var element = piece.element as ZUIRichElementText;
		ZUIText txt = getNode<ZUIText>(m_textNodes);
		txt.supportRichText = false;
		txt.font = font;
		txt.fontSize = element.fontSize;
		txt.color = element.color;
		txt.text = piece.txt;
		place(txt.rectTransform, piece.x, piece.y, piece.width, piece.height);

		Outline outline = txt.GetComponent<Outline>();
		if (element.isOutLine)
		{
			if (outline == null)
			{
				outline = txt.gameObject.AddComponent<Outline>();
			}
			outline.enabled = true;
			outline.effectColor = StringToColor(mOutLineColor);
		}
		else if (outline != null)
		{
			outline.enabled = false;
		}

		// The underline is a one-pixel bar in the text colour along the bottom of the run.
		if (element.isUnderLine)
		{
			ZUIImage line = getNode<ZUIImage>(m_lineNodes);
			line.sprite = null;
			line.color = element.color;
			place(line.rectTransform, piece.x, piece.y + piece.height - 1, piece.width, 1);
		}
		return txt.rectTransform;
	}

	RectTransform showImage(ZUIRenderElement piece)
	{
		var element = piece.element as ZUIRichElementImage;
		ZUIImage img = getNode<ZUIImage>(m_imageNodes);
		string atlas, sprite;
		splitPath(element.path, out atlas, out sprite);
		if (setImgFunc != null)
		{
			setImgFunc(img, atlas, sprite);
		}
		else if (spriteGetter != null)
		{
			img.sprite = spriteGetter(atlas, sprite);
		}
		place(img.rectTransform, piece.x, piece.y, piece.width, piece.height);
		return img.rectTransform;
	}

	RectTransform showAnim(ZUIRenderElement piece)
	{
		var element = piece.element as ZUIRichElementAnim;
		ZUIFrameAnimation anim = getNode<ZUIFrameAnimation>(m_animNodes);
		string atlas, sprites;
		splitPath(element.path, out atlas, out sprites);
		string[] frames = sprites.Split('+');
		if (setImgFunc != null)
		{
			anim.Initialize(frames, atlas, setImgFunc, element.fs, true, false);
		}
		else if (spriteGetter != null)
		{
			anim.Initialize(frames, atlas, spriteGetter, element.fs, true, false);
		}
		place(anim.rectTransform, piece.x, piece.y, piece.width, piece.height);
		return anim.rectTransform;
	}

	/// <summary>
	/// "atlas,sprite" gives both; a path without ',' is used as both.
	/// </summary>
	static void splitPath(string path, out string atlas, out string sprite)
	{
		int idx = path.IndexOf(',');
		atlas = idx >= 0 ? path.Substring(0, idx) : path;
		sprite = idx >= 0 ? path.Substring(idx + 1) : path;
	}

	/// <summary>
	/// Anchors the node to the top-left corner, so (x, y) is its offset from that corner.
	/// </summary>
	static void place(RectTransform rt, float x, float y, float width, float height)
	{
		rt.anchorMin = new Vector2(0, 1);
		rt.anchorMax = new Vector2(0, 1);
		rt.pivot = new Vector2(0, 1);
		rt.sizeDelta = new Vector2(width, height);
		rt.anchoredPosition = new Vector2(x, -y);
	}

	T getNode<T>(List<ZUIRichCacheElement> pool) where T : Component
	{
		foreach (var item in pool)
		{
			if (!item.isUse)
			{
				item.isUse = true;
				item.node.SetActive(true);
				return item.node.GetComponent<T>();
			}
		}

		GameObject node = new GameObject(typeof(T).Name);
		node.transform.SetParent(transform, false);
		T res = node.AddComponent<T>();
		var cache = new ZUIRichCacheElement(node);
		cache.isUse = true;
		pool.Add(cache);
		return res;
	}

	void recycleAll()
	{
		m_clickAreas.Clear();
		recycle(m_textNodes);
		recycle(m_imageNodes);
		recycle(m_animNodes);
		recycle(m_lineNodes);
	}

	void recycle(List<ZUIRichCacheElement> pool)
	{
		// Unity's == treats destroyed nodes as null, so they leave the pool.
		pool.RemoveAll(item => item.node == null);
		foreach (var item in pool)
		{
			item.isUse = false;
			item.node.SetActive(false);
		}
	}
	#endregion
}
