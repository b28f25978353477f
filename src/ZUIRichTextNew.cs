using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// ZUIText that, with rich text on, also lays out the chat material tags:
/// &lt;material=image sprite=S atlas=A w=40 h=40 &gt;&lt;/material&gt; takes a w×h box in the line and
/// shows a child ZUIImage loaded through the image setter;
/// &lt;material=underline c=#0000 event=click args=ID&gt;text&lt;/material&gt; makes its text a link that
/// calls every listener with ("click", "ID"); &lt;material=outline c=#RRGGBB x=1 y=-1&gt;text&lt;/material&gt;
/// only styles its text. The usual b, i, color and size tags are kept, size changing glyph size.
/// Lines break at '\n' and wrap at the rect width. A click outside every link goes to clickEvent.
/// </summary>
public class ZUIRichTextNew : ZUIText, IPointerClickHandler
{
    public Action<GameObject> clickEvent;

    /// <summary>
    /// One character or image of the shown text, with its place once laid out.
    /// </summary>
    class Item
    {
        public bool lineBreak;
        public bool image;
        public string atlas;
        public string sprite;
        public float width;
        public float height;
        public int link = -1;
        public float x;
        public int line;
    }

    class Link
    {
        public string eventName;
        public string args;
    }

    Action<ZUIImage, string, string> m_imageSetter;
    Action m_onRelayout;
    List<Action<string, string>> m_listeners = new List<Action<string, string>>();

    List<Item> m_items = new List<Item>();
    List<Link> m_links = new List<Link>();
    List<float> m_lineTops = new List<float>();
    List<float> m_lineHeights = new List<float>();
    float m_preferredWidth;
    float m_preferredHeight;
    /// <summary>
    /// The layout holds until the text, the wrap width or SetZUIRichTextDirty says otherwise; the
    /// child nodes and the relayout callback follow on the next LateUpdate.
    /// </summary>
    bool m_dirty = true;
    bool m_nodesDirty = true;
    float m_layoutWidth = -1;

    // Kept with the object, so that a copy of it (a list's new cell from its template) takes the
    // nodes it was copied with as its own and hides those its text does not use.
    [SerializeField] List<ZUIImage> m_imageNodes = new List<ZUIImage>();
    [SerializeField] List<RectTransform> m_linkNodes = new List<RectTransform>();
    [SerializeField] List<int> m_linkNodeIds = new List<int>();
    int m_usedImages;
    int m_usedLinks;

    public override string text
    {
        get { return base.text; }
        set
        {
            base.text = value;
            SetZUIRichTextDirty();
        }
    }

    /// <summary>
    /// The widest line, unwrapped; images count with their w.
    /// </summary>
    public override float preferredWidth
    {
        get
        {
            layout();
            return m_preferredWidth;
        }
    }

    /// <summary>
    /// The lines wrapped at the rect width, each as tall as its font size or its tallest image.
    /// </summary>
    public override float preferredHeight
    {
        get
        {
            layout();
            return m_preferredHeight;
        }
    }

    /// <summary>
    /// Called with (image, atlas, sprite) for each image tag; null leaves the images empty.
    /// </summary>
    public void SetImageSetter(Action<ZUIImage, string, string> setter)
    {
        m_imageSetter = setter;
        m_nodesDirty = true;
    }

    /// <summary>
    /// Called after the child nodes are rebuilt for a new layout.
    /// </summary>
    public void SetOnRelayout(Action onRelayout)
    {
        m_onRelayout = onRelayout;
    }

    /// <summary>
    /// Makes the next size read or frame lay the text out again, for changes the text cannot see
    /// itself (font size, rich text on or off).
    /// </summary>
    public void SetZUIRichTextDirty()
    {
        m_dirty = true;
        m_nodesDirty = true;
    }

    public void ClearListener()
    {
        m_listeners.Clear();
    }

    public void AddListener(Action<string, string> listener)
    {
        m_listeners.Add(listener);
    }

    /// <summary>
    /// Hits are tested against the links as last shown.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        for (int i = 0; i < m_usedLinks; i++)
        {
            if (RectTransformUtility.RectangleContainsScreenPoint(m_linkNodes[i], eventData.position, eventData.pressEventCamera))
            {
                Link link = m_links[m_linkNodeIds[i]];
                foreach (var listener in m_listeners.ToArray())
                {
                    listener(link.eventName, link.args);
                }
                return;
            }
        }
        if (clickEvent != null)
        {
            clickEvent(gameObject);
        }
    }

    void LateUpdate()
    {
        layout();
        if (m_nodesDirty)
        {
            m_nodesDirty = false;
            buildNodes();
            if (m_onRelayout != null)
            {
                m_onRelayout();
            }
        }
    }

    #region layout
    void layout()
    {
        float width = rectTransform.rect.width;
        if (!m_dirty && width == m_layoutWidth)
        {
            return;
        }
        if (width != m_layoutWidth)
        {
            m_nodesDirty = true;
        }
        m_dirty = false;
        m_layoutWidth = width;

        parse();
        m_preferredWidth = place(0);
        place(width);
        m_preferredHeight = 0;
        foreach (float h in m_lineHeights)
        {
            m_preferredHeight += h;
        }
    }

    /// <summary>
    /// Turns the text into items. With rich text off every character is shown as written.
    /// </summary>
    void parse()
    {
        m_items.Clear();
        m_links.Clear();
        string str = base.text;
        var sizes = new Stack<int>();
        // One entry per open material: a link index, -1 for a style, -2 for an image.
        var materials = new Stack<int>();
        int size = fontSize;
        int i = 0;
        while (i < str.Length)
        {
            if (supportRichText && str[i] == '<')
            {
                int end = str.IndexOf('>', i);
                if (end > i && readTag(str.Substring(i + 1, end - i - 1), sizes, materials, ref size))
                {
                    i = end + 1;
                    continue;
                }
            }
            char c = str[i++];
            // Whatever stands between an image tag and its close is not shown.
            if (materials.Count > 0 && materials.Peek() == -2)
            {
                continue;
            }
            if (c == '\n')
            {
                m_items.Add(new Item { lineBreak = true });
                continue;
            }
            m_items.Add(new Item
            {
                width = cachedTextGenerator.GetPreferredWidth(c.ToString(), new TextGenerationSettings { fontSize = size, scaleFactor = 1f }),
                height = size,
                link = currentLink(materials),
            });
        }
    }

    /// <summary>
    /// Applies one tag and returns true, or returns false for text that only looks like a tag.
    /// </summary>
    bool readTag(string tag, Stack<int> sizes, Stack<int> materials, ref int size)
    {
        if (tag.StartsWith("/"))
        {
            string closeName = tag.Substring(1).Trim();
            if (closeName == "material")
            {
                if (materials.Count > 0)
                {
                    materials.Pop();
                }
                return true;
            }
            if (closeName == "size")
            {
                size = sizes.Count > 0 ? sizes.Pop() : fontSize;
                return true;
            }
            return closeName == "b" || closeName == "i" || closeName == "color";
        }

        var attrs = new Dictionary<string, string>();
        string name = null;
        foreach (string part in tag.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = part.IndexOf('=');
            string key = eq >= 0 ? part.Substring(0, eq) : part;
            if (name == null)
            {
                name = key;
            }
            attrs[key] = eq >= 0 ? part.Substring(eq + 1) : string.Empty;
        }
        if (name == null)
        {
            return false;
        }

        switch (name)
        {
            case "b":
            case "i":
            case "color":
                return true;
            case "size":
                int newSize;
                if (!int.TryParse(attrs[name], out newSize))
                {
                    return false;
                }
                sizes.Push(size);
                size = newSize;
                return true;
            case "material":
                string kind = attrs[name];
                if (kind == "image")
                {
                    float w, h;
                    float.TryParse(getAttr(attrs, "w"), NumberStyles.Float, CultureInfo.InvariantCulture, out w);
                    float.TryParse(getAttr(attrs, "h"), NumberStyles.Float, CultureInfo.InvariantCulture, out h);
                    m_items.Add(new Item
                    {
                        image = true,
                        atlas = getAttr(attrs, "atlas"),
                        sprite = getAttr(attrs, "sprite"),
                        width = w,
                        height = h,
                        link = currentLink(materials),
                    });
                    materials.Push(-2);
                }
                else if (kind == "underline")
                {
                    m_links.Add(new Link { eventName = getAttr(attrs, "event"), args = getAttr(attrs, "args") });
                    materials.Push(m_links.Count - 1);
                }
                else
                {
                    materials.Push(-1);
                }
                return true;
        }
        return false;
    }

    static string getAttr(Dictionary<string, string> attrs, string key)
    {
        string value;
        return attrs.TryGetValue(key, out value) ? value : string.Empty;
    }

    static int currentLink(Stack<int> materials)
    {
        foreach (int m in materials)
        {
            if (m >= 0)
            {
                return m;
            }
        }
        return -1;
    }

    /// <summary>
    /// Places the items in lines wrapped at wrapWidth (none when 0 or less) and returns the widest
    /// line. Every '\n' starts a line, so "a\n" has two; an empty text has none.
    /// </summary>
    float place(float wrapWidth)
    {
        m_lineTops.Clear();
        m_lineHeights.Clear();
        if (m_items.Count == 0)
        {
            return 0;
        }

        float maxWidth = 0;
        float x = 0;
        float top = 0;
        float lineHeight = fontSize;
        int line = 0;
        foreach (var item in m_items)
        {
            if (item.lineBreak || (wrapWidth > 0 && x > 0 && x + item.width > wrapWidth))
            {
                m_lineTops.Add(top);
                m_lineHeights.Add(lineHeight);
                maxWidth = Mathf.Max(maxWidth, x);
                top += lineHeight;
                lineHeight = fontSize;
                x = 0;
                line++;
                if (item.lineBreak)
                {
                    continue;
                }
            }
            item.x = x;
            item.line = line;
            x += item.width;
            lineHeight = Mathf.Max(lineHeight, item.height);
        }
        m_lineTops.Add(top);
        m_lineHeights.Add(lineHeight);
        return Mathf.Max(maxWidth, x);
    }
    #endregion

    #region nodes
    /// <summary>
    /// Shows one child ZUIImage per image and one hit box per link and line, each sitting on the
    /// bottom of its line.
    /// </summary>
    void buildNodes()
    {
        // Destroyed children leave the pools; Unity's == treats them as null.
        m_imageNodes.RemoveAll(img => img == null);
        for (int i = m_linkNodes.Count - 1; i >= 0; i--)
        {
            if (m_linkNodes[i] == null)
            {
                m_linkNodes.RemoveAt(i);
                m_linkNodeIds.RemoveAt(i);
            }
        }
        m_usedImages = 0;
        m_usedLinks = 0;
        Item linkStart = null;
        Item linkEnd = null;
        foreach (var item in m_items)
        {
            if (item.lineBreak)
            {
                continue;
            }
            if (item.image)
            {
                ZUIImage img = getImage();
                img.sprite = null;
                if (m_imageSetter != null)
                {
                    m_imageSetter(img, item.atlas, item.sprite);
                }
                setNode(img.rectTransform, item.x, item.line, item.width, item.height);
            }
            // A link's run is closed by another link, a new line or its end.
            if (linkStart != null && (item.link != linkStart.link || item.line != linkStart.line))
            {
                addLinkNode(linkStart, linkEnd);
                linkStart = null;
            }
            if (item.link >= 0)
            {
                if (linkStart == null)
                {
                    linkStart = item;
                }
                linkEnd = item;
            }
        }
        if (linkStart != null)
        {
            addLinkNode(linkStart, linkEnd);
        }

        for (int i = m_usedImages; i < m_imageNodes.Count; i++)
        {
            m_imageNodes[i].gameObject.SetActive(false);
        }
        for (int i = m_usedLinks; i < m_linkNodes.Count; i++)
        {
            m_linkNodes[i].gameObject.SetActive(false);
        }
    }

    void addLinkNode(Item start, Item end)
    {
        RectTransform node = getLinkNode();
        m_linkNodeIds[m_usedLinks - 1] = start.link;
        setNode(node, start.x, start.line, end.x + end.width - start.x, m_lineHeights[start.line]);
    }

    void setNode(RectTransform rt, float x, int line, float width, float height)
    {
        rt.anchorMin = new Vector2(0, 1);
        rt.anchorMax = new Vector2(0, 1);
        rt.pivot = new Vector2(0, 1);
        rt.sizeDelta = new Vector2(width, height);
        rt.anchoredPosition = new Vector2(x, -(m_lineTops[line] + m_lineHeights[line] - height));
    }

    ZUIImage getImage()
    {
        if (m_usedImages < m_imageNodes.Count)
        {
            ZUIImage img = m_imageNodes[m_usedImages++];
            img.gameObject.SetActive(true);
            return img;
        }
        GameObject go = new GameObject("ZUIImage");
        go.transform.SetParent(transform, false);
        ZUIImage res = go.AddComponent<ZUIImage>();
        m_imageNodes.Add(res);
        m_usedImages++;
        return res;
    }

    RectTransform getLinkNode()
    {
        if (m_usedLinks < m_linkNodes.Count)
        {
            RectTransform node = m_linkNodes[m_usedLinks++];
            node.gameObject.SetActive(true);
            return node;
        }
        GameObject go = new GameObject("Link");
        go.transform.SetParent(transform, false);
        RectTransform res = go.AddComponent<RectTransform>();
        m_linkNodes.Add(res);
        m_linkNodeIds.Add(-1);
        m_usedLinks++;
        return res;
    }
    #endregion
}
