/*
 * Lays out a string that mixes plain text with self-closing <image .../> tags as pooled child text
 * and image objects under this RectTransform. Setting text splits the string into a map of text
 * runs and tag runs, and updateView then recycles every child and places each run from the
 * top-left corner, using OffsetX and OffsetY as margins. Text wraps when the width runs out, and
 * each finished line is shifted vertically by fixAlignment. Tag runs are parsed as XML. Their
 * sprites come from the sprite map first, then from whichever of the two delegates was set last.
 * With AutoFixSize the rect is resized to the content afterwards, and the children are moved to
 * compensate.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Xml;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ZUIImage富文本
/// </summary>
[DisallowMultipleComponent]
public class ZUIImageRichText : MonoBehaviour
{
	/// <summary>
	/// Matches a whole self-closing image tag: "&lt;image " followed by any characters except
	/// "&gt;", ending in "/&gt;".
	/// </summary>
	public const string Reg = "<image [^>]*/>";
	public const string RegName = "image";
	public const string RegAltas = "altas";
	public const string RegSprites = "sprites";
	public const string RegWidth = "width";
	public const string RegHeight = "height";
	public const string RegFrameRate = "frameRate";

	/// <summary>
	/// Writing through the text property re-parses and re-lays out the content; the field on its
	/// own does neither.
	/// </summary>
	[SerializeField, SetProperty("text"), TextArea(3, 10)]
	string Text;
	public string text {
		get
		{
			return Text;
		}
		set
		{
			Text = value;
			SetText(Text);
		}
	}

	[SerializeField, SetProperty("Font")]
	Font font;
	public Font Font
	{
		get
		{
			// With no font assigned, the built-in Arial font is loaded once and cached in the
			// field.
			if (font == null)
			{
				font = Resources.GetBuiltinResource<Font>("Arial.ttf");
			}
			return font;
		}
		set
		{
			this.font = value;
		}
	}
	public FontStyle fontStyle;
	public int FontSize = 20;
	/// <summary>
	/// Vertical gap added below each line before the next one starts.
	/// </summary>
	public float LineSpace = 5;
	/// <summary>
	/// OffsetX is used as both the left and right margin and OffsetY as the top margin; AutoFixSize
	/// adds them back when it sizes the rect.
	/// </summary>
	public float OffsetX = 5;
	public float OffsetY = 5;
	public bool AutoFixSize = true;

	public enum RichTextAlignment
	{
		Top,
		Center,
		Bottom,
	}
	public RichTextAlignment Alignment = RichTextAlignment.Bottom;

	public Color color = Color.white;

	/// <summary>
	/// One run of the parsed string: type 1 is plain text, and type 2 is a raw image tag that
	/// updateView parses as XML.
	/// </summary>
	public class MixData
	{
		public int type = 1;
		public string text = string.Empty;
	}
	Dictionary<int, MixData> contentMap = new Dictionary<int, MixData>();
	/// <summary>
	/// Only one of these two delegates is held at a time, because each setter clears the other.
	/// </summary>
	Action<ZUIImage, string, string> setImgFunc;
	Func<string, string, Sprite> spriteGetter;

	/// <summary>
	/// Sprites are looked up here by name before either delegate is tried; the map is held by
	/// reference, not copied.
	/// </summary>
	Dictionary<string, Sprite> spriteMap = new Dictionary<string, Sprite>();
	/// <summary>
	/// Objects placed by the current layout sit in the used lists, and recycleAll moves them all to
	/// the free lists.
	/// </summary>
	List<ZUIText> txtFreeList = new List<ZUIText>();
	List<ZUIText> txtUsedList = new List<ZUIText>();

	List<ZUIImage> imgFreeList = new List<ZUIImage>();
	List<ZUIImage> imgUsedList = new List<ZUIImage>();

	/// <summary>
	/// Re-runs the layout over the already-parsed runs without reading text again, for use after
	/// changing font, size, offsets or alignment.
	/// </summary>
	public void SetDirty()
	{
		updateView();
	}

	void Start()
	{

	}

	#region api
	/// <summary>
	/// A null map is ignored and the previous map is kept.
	/// </summary>
	public void SetImageMap(Dictionary<string, Sprite> map)
	{
		if (map != null)
		{
			this.spriteMap = map;
		}
	}
	/// <summary>
	/// The callback assigns a sprite to the given image from the atlas and sprite names.
	/// </summary>
	public void SetSetImageDelegate(Action<ZUIImage, string, string> function)
	{
		setImgFunc = function;
		spriteGetter = null;
	}
	/// <summary>
	/// The getter returns a sprite for the atlas and sprite names, and updateView assigns it.
	/// </summary>
	public void SetGetSpriteDelegate(Func<string, string, Sprite> spriteDelegate)
	{
		spriteGetter = spriteDelegate;
		setImgFunc = null;
	}
	#endregion

	void SetText(string value)
	{
		Text = value;
		// Parsing must come first so that updateView lays out the new runs.
		analysisContent();
		updateView();
	}

	/// <summary>
	/// Splits text at each tag match into numbered runs; for example "ab&lt;image .../&gt;cd" gives
	/// 0 = text "ab", 1 = the tag, 2 = text "cd".
	/// </summary>
	void analysisContent()
	{
		contentMap.Clear();
		if (string.IsNullOrEmpty(text))
		{
			return;
		}

		int nIdx = 0;
		int offset = 0;

		MatchCollection mc = Regex.Matches(text, Reg, RegexOptions.IgnoreCase);

		for (int i = 0; i < mc.Count; i++)
		{
			// offset is the end of the previous match, so stage is the text between the previous
			// tag and this one.
			string stage = text.Substring(offset, mc[i].Index - offset);
			string normal = text.Substring(mc[i].Index, mc[i].Value.Length);

			offset = mc[i].Index + mc[i].Value.Length;

			if (!string.IsNullOrEmpty(stage))
			{
				MixData stageMix = new MixData();
				stageMix.type = 1;
				stageMix.text = stage;
				addToMap(nIdx, stageMix);
				nIdx++;
			}

			if (!string.IsNullOrEmpty(normal))
			{
				MixData imgMix = new MixData();
				imgMix.type = 2;
				imgMix.text = normal;
				addToMap(nIdx, imgMix);
				nIdx++;
			}

			// The text after the last tag is captured only after the final match.
			if (i == mc.Count - 1)
			{
				string last = text.Substring(mc[i].Index + mc[i].Value.Length);
				if (!string.IsNullOrEmpty(last))
				{
					MixData last_MixData = new MixData();
					last_MixData.type = 1;
					last_MixData.text = last;

					addToMap(nIdx, last_MixData);
				}
			}

		}


		// With no matches the loop adds nothing, so the whole string becomes a single text run.
		if (contentMap.Count == 0)
		{
			MixData data = new MixData();
			data.type = 1;
			data.text = text;
			addToMap(0, data);
		}

	}
	/// <summary>
	/// An existing index is overwritten instead of throwing, as Dictionary.Add would.
	/// </summary>
	void addToMap(int idx, MixData mix)
	{
		if (!contentMap.ContainsKey(idx))
		{
			contentMap.Add(idx, mix);
		}
		else
		{
			contentMap[idx] = mix;
		}
	}

	void updateView()
	{
		recycleAll();

		// The cursor starts at (OffsetX, -OffsetY) from the top-left, with y negative going down;
		// lineHeight tracks the tallest element on the current line, and thisLineGraphic collects
		// that line's elements for alignment.
		ZUIImage zImg = null;

		float offsetX = OffsetX;
		float offsetY = -OffsetY;

		RectTransform rectTrans = GetComponent<RectTransform>();
		if (rectTrans == null)
		{
			rectTrans = gameObject.AddComponent<RectTransform>();
		}

		float lineHeight = 0;

		List<Graphic> thisLineGraphic = new List<Graphic>();
		foreach (var item in contentMap.Values)
		{
			Graphic thisGraphic = null;

			if (item.type == 1)
			{
				//分行绘制
				char[] chars = item.text.ToCharArray();
				if (chars.Length <= 0)
				{
					continue;
				}

				// Glyphs must be requested into the font texture before GetCharacterInfo can
				// report their advances.
				Font.RequestCharactersInTexture(item.text, FontSize, fontStyle);
				CharacterInfo[] charInfos = new CharacterInfo[chars.Length];

				for (int i = 0; i < chars.Length; i++)
				{
					Font.GetCharacterInfo(chars[i], out charInfos[i], FontSize, fontStyle);
				}

				int segmentStart = 0;
				int segmentEnd = 0;
				float width = 0;
				// This is the space left on the current line; for example, a width of 200, OffsetX
				// 5 and cursor 45 leave 150.
				float maxWidth = rectTrans.rect.width - offsetX - OffsetX;
				while (true)
				{
					// Characters are added while the summed advance stays below maxWidth; the
					// character that reaches it ends the segment, which does not include it.
					width += charInfos[segmentEnd].advance;
					if (width < maxWidth)
					{
						segmentEnd++;
					}
					//换行前
					else if (segmentEnd == 0)
					{
						// When the run's first character does not fit after what is already on the
						// line, the line is closed and aligned and the cursor moves down. maxWidth
						// is then made at least that character's advance plus 0.1, so the next
						// pass places it.
						width = 0;
						offsetX = OffsetX;
						fixAlignment(thisLineGraphic);
						thisLineGraphic.Clear();
						offsetY -= lineHeight + LineSpace;
						maxWidth = Mathf.Max(rectTrans.rect.width - offsetX - OffsetX, charInfos[segmentEnd].advance + 0.1f);
						lineHeight = 0;
					}
					else
					{
						//输出布局
						ZUIText txt = getText();
						thisGraphic = txt;
						txt.font = Font;
						txt.fontSize = FontSize;
						txt.fontStyle = fontStyle;
						txt.color = color;

						// Emits chars from segmentStart up to segmentEnd as one piece; the clamp
						// keeps the length inside the array.
						int segmentLength = Mathf.Clamp(segmentEnd - segmentStart, 0, chars.Length - segmentStart);
						txt.text = new string(chars, segmentStart, segmentLength);
						UIExtension.FixWithContentText(txt);
						setPosition(txt, new Vector2(offsetX, offsetY));

						// A full piece ends the line at once. The cursor returns to the left
						// margin and moves down by the tallest height on the line plus LineSpace.
						width = 0;
						offsetX = OffsetX;

						lineHeight = Mathf.Max(thisGraphic.rectTransform.sizeDelta.y, lineHeight);
						offsetY -= lineHeight + LineSpace;

						lineHeight = 0;

						segmentStart = segmentStart + segmentLength;

						// Later lines start at the left margin, so they get the full width minus
						// both margins.
						maxWidth = rectTrans.rect.width - (2 * OffsetX);

						segmentEnd++;

						// The piece is aligned together with any elements already on its line, and
						// then the list is emptied.
						thisLineGraphic.Add(txt);
						fixAlignment(thisLineGraphic);
						thisLineGraphic.Clear();
					}

					if (segmentEnd >= chars.Length)
					{
						break;
					}
				}

				// The remaining characters fit on the current line, so they are placed without a
				// line break, and offsetX advances by their width so the next run can continue the
				// line.
				if (segmentStart < chars.Length)
				{
					ZUIText txt = getText();
					thisGraphic = txt;
					txt.font = Font;
					txt.fontSize = FontSize;
					txt.fontStyle = fontStyle;


					txt.color = color;
					txt.text = new string(chars, segmentStart, chars.Length - segmentStart);

					UIExtension.FixWithContentText(txt);
					setPosition(txt, new Vector2(offsetX, offsetY));

					offsetX += txt.rectTransform.rect.width;

					thisLineGraphic.Add(txt);
				}
			}
			else if (item.type == 2)
			{
				XmlDocument doc = new XmlDocument();
				try
				{
					doc.LoadXml(item.text);
					Debug.Log("ZUIImageRichText >>> 解析image标签成功");
				}
				catch
				{
					Debug.LogError("ZUIMixImageText >>> image标签签格式错误: " + item.text);
					// A malformed tag stops the whole layout here: later runs are not placed, and
					// the AutoFixSize step is skipped.
					return;
				}

				XmlNode xn = doc.SelectSingleNode(RegName);

				string altas = xn.Attributes[RegAltas].Value;
				string sprite = xn.Attributes[RegSprites].Value;

				int width = -1;
				int height = -1;

				// Height is read only when width is present; a value that fails to parse becomes 0
				// through TryParse and counts as unset below.
				if (xn.Attributes[RegWidth] != null)
				{
					int.TryParse(xn.Attributes[RegWidth].Value, out width);
					if (xn.Attributes[RegHeight] != null)
					{
						int.TryParse(xn.Attributes[RegHeight].Value, out height);
					}
				}

				// A positive frameRate selects a frame animation; a missing, unparsable or
				// non-positive value gives a static image.
				float frameRate = -1;
				if (xn.Attributes[RegFrameRate] != null)
				{
					float.TryParse(xn.Attributes[RegFrameRate].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out frameRate);
				}

				if (frameRate <= 0)
				{
					zImg = getImage<ZUIImage>();
					thisGraphic = zImg;
					// Sprite sources are tried in order: the sprite map by name, then the setter
					// delegate, then the getter delegate.
					if (spriteMap.ContainsKey(sprite))
					{
						zImg.sprite = spriteMap[sprite];
					}
					else if (setImgFunc != null)
					{
						setImgFunc(zImg, altas, sprite);
					}
					else if (spriteGetter != null)
					{
						zImg.sprite = spriteGetter(altas, sprite);
					}

					// A width of 0 or less uses the sprite's native size; otherwise a negative
					// height is clamped, so width="32" with no height gives 32 by 0.
					if (width <= 0)
					{
						zImg.SetNativeSize();
					}
					else
					{
						zImg.rectTransform.sizeDelta = new Vector2(width, Mathf.Max(0, height));
					}

				}
				else
				{

					ZUIFrameAnimation anim = getImage<ZUIFrameAnimation>();
					zImg = anim;
					thisGraphic = zImg;

					// Frame names are joined by '+', so "a+b+c" gives three frames.
					string[] sprites = sprite.Split('+');
					if (sprites == null || sprites.Length == 0)
					{
						continue;
					}

					// When every frame is in the sprite map, the sprites are passed directly; a
					// single miss hands all the names and the atlas to whichever delegate is set.
					bool needLoader = false;
					List<Sprite> keyframes = new List<Sprite>();
					foreach (var item2 in sprites)
					{
						if (spriteMap.ContainsKey(item2))
						{
							keyframes.Add(spriteMap[item2]);
						}
						else
						{
							needLoader = true;
							break;
						}
					}

					if (!needLoader)
					{
						anim.Initialize(keyframes.ToArray(), frameRate, true, false);
					}
					else if (setImgFunc != null)
					{
						anim.Initialize(sprites, altas, setImgFunc, frameRate, true, false);
					}
					else if (spriteGetter != null)
					{
						anim.Initialize(sprites, altas, spriteGetter, frameRate, true, false);
					}

					if (width > 0)
					{
						zImg.rectTransform.sizeDelta = new Vector2(width, Mathf.Max(0, height));
					}
				}

				// The image moves to a new line when its right edge would pass this rect's
				// sizeDelta width, unless the cursor is at x = 0.
				if (offsetX + zImg.rectTransform.sizeDelta.x > rectTrans.sizeDelta.x && offsetX != 0)
				{
					offsetX = OffsetX;
					fixAlignment(thisLineGraphic);
					thisLineGraphic.Clear();
					offsetY -= lineHeight + LineSpace;
					lineHeight = 0;
				}

				thisLineGraphic.Add(zImg);
				setPosition(zImg, new Vector2(offsetX, offsetY));

				// Images advance the cursor by their own width, with no spacing added.
				offsetX += zImg.rectTransform.sizeDelta.x;

			}

			lineHeight = Mathf.Max(thisGraphic.rectTransform.sizeDelta.y, lineHeight);
		}

		if (AutoFixSize)
		{
			float dis_x = 0;
			// Width is adjusted only when everything stayed on the first line. For example, with
			// OffsetX 5, a cursor ending at 125 and a width of 200, dis_x is -70 and the new width
			// is 130.
			if (offsetY == -OffsetY)
			{
				dis_x = OffsetX + offsetX - rectTrans.rect.width;
			}

			// Height becomes the top margin plus the downward travel plus the last line's height;
			// for example, 5 + 20 + 35 - 100 gives -40 for a rect 100 high.
			float dis_y = OffsetY + lineHeight - offsetY - rectTrans.rect.height;

			rectTrans.sizeDelta += new Vector2(dis_x, dis_y);

			// Each child is shifted by the size change scaled by its own pivot; for a centred
			// pivot that is -dis_x/2 horizontally and +dis_y/2 vertically.
			foreach (var img in imgUsedList)
			{
				img.transform.localPosition += new Vector3((img.rectTransform.pivot.x - 1) * dis_x, (1 - img.rectTransform.pivot.y) * dis_y);
			}
			foreach (var txt in txtUsedList)
			{
				txt.transform.localPosition += new Vector3((txt.rectTransform.pivot.x - 1) * dis_x, (1 - txt.rectTransform.pivot.y) * dis_y);
			}
		}
	}

	/// <summary>
	/// Elements are placed with their tops on the cursor line. If the tallest element is 30 and a
	/// text piece is 20, Bottom moves the piece down 10, Center moves it down 5, and Top leaves it.
	/// </summary>
	void fixAlignment(List<Graphic> list)
	{
		if (Alignment == RichTextAlignment.Top)
		{
			return;
		}
		float maxHeight = 0;
		foreach (var item in list)
		{
			maxHeight = Mathf.Max(maxHeight, item.rectTransform.rect.height);
		}
		foreach (var item in list)
		{
			if (Alignment == RichTextAlignment.Center)
			{
				item.transform.localPosition += new Vector3(0, -(maxHeight - item.rectTransform.rect.height) * 0.5f);
			}
			else if (Alignment == RichTextAlignment.Bottom)
			{
				item.transform.localPosition += new Vector3(0, -(maxHeight - item.rectTransform.rect.height));
			}
		}
	}

	/// <summary>
	/// Reuses the first free text object, or creates one under this transform with rich text off;
	/// the pivot is reset to the centre either way.
	/// </summary>
	ZUIText getText()
	{
		ZUIText res = null;

		if (txtFreeList.Count > 0)
		{
			res = txtFreeList[0];
			txtFreeList.RemoveAt(0);
		}
		else
		{
			GameObject newObj = new GameObject("ZUIText");
			newObj.transform.SetParent(transform, false);
			res = newObj.AddComponent<ZUIText>();

			//默认不开富文本
			res.supportRichText = false;
		}

		txtUsedList.Add(res);

		res.gameObject.SetActive(true);
		res.rectTransform.pivot = new Vector2(0.5f, 0.5f);

		return res;
	}

	/// <summary>
	/// A free object is reused only when its runtime type is exactly T, so plain images and frame
	/// animations are never swapped; otherwise a new object named after the type is created.
	/// </summary>
	T getImage<T>() where T : ZUIImage
	{
		T res = null;

		foreach (var item in imgFreeList)
		{
			if (item.GetType() == typeof(T))
			{
				res = item as T;
				imgFreeList.Remove(item);
				break;
			}
		}

		if (res == null)
		{
			GameObject newObj = new GameObject(typeof(T).ToString());
			newObj.transform.SetParent(transform, false);
			res = newObj.AddComponent<T>();
		}


		res.gameObject.SetActive(true);
		imgUsedList.Add(res);

		return res;
	}

	/// <summary>
	/// Unity objects that have been destroyed compare equal to null, so destroyed children are
	/// pruned from the pools.
	/// </summary>
	bool shouldRemove(Graphic gra)
	{
		if (gra == null)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Every used object returns to the free lists inactive; getText and getImage reactivate only
	/// what the new layout needs.
	/// </summary>
	void recycleAll()
	{
		txtFreeList.RemoveAll(shouldRemove);
		txtUsedList.RemoveAll(shouldRemove);

		txtFreeList.AddRange(txtUsedList);
		txtUsedList.Clear();

		foreach (var item in txtFreeList)
		{
			item.gameObject.SetActive(false);
		}

		imgFreeList.RemoveAll(shouldRemove);
		imgUsedList.RemoveAll(shouldRemove);

		imgFreeList.AddRange(imgUsedList);
		imgUsedList.Clear();

		foreach (var item in imgFreeList)
		{
			item.gameObject.SetActive(false);
		}

	}



	/// <summary>
	/// pos is measured from this rect's top-left corner. For a 200x100 parent and a 40x20 child,
	/// both with centred pivots, pos (5,-5) becomes local position (-75,35).
	/// </summary>
	void setPosition(Graphic gra, Vector2 pos)
	{
		RectTransform rt = GetComponent<RectTransform>();
		if (rt == null)
		{
			rt = gameObject.AddComponent<RectTransform>();
		}

		gra.transform.localPosition = pos + new Vector2(-rt.pivot.x * rt.rect.width, (1 - rt.pivot.y) * rt.rect.height) - new Vector2(-gra.rectTransform.pivot.x * gra.rectTransform.rect.width, (1 - gra.rectTransform.pivot.y) * gra.rectTransform.rect.height);
	}

	/// <summary>
	/// Only references are cleared here; the pooled GameObjects are not destroyed by this method.
	/// </summary>
	void OnDestroy()
	{
		setImgFunc = null;
		spriteGetter = null;

		txtFreeList.Clear();
		txtUsedList.Clear();
		imgFreeList.Clear();
		imgUsedList.Clear();
	}
}
