/*
 * Holds the data for rich text pieces, each tagged with a RichType: styled text, an image path, an
 * animation path and a line break. Each piece is set only through its constructor because the
 * setters are protected. ZUIRichCacheElement pairs a GameObject with an isUse flag.
 */
using UnityEngine;

/// <summary>
/// Fields shared by every element. Newline elements leave color and data at their defaults.
/// </summary>
class ZUIRichElement : UnityEngine.Object
{
    public RichType type { get; protected set; }
    public Color color { get; protected set; }
    public string data { get; protected set; }
}

class ZUIRichElementText : ZUIRichElement
{
    public bool isUnderLine { get; protected set; }
    public bool isOutLine { get; protected set; }
    public int fontSize { get; protected set; }
    public string txt { get; protected set; }
    public ZUIRichElementText(Color color, string txt, int fontSize, bool isUnderLine, bool isOutLine, string data)
    {
        this.type = RichType.TEXT;
        this.color = color;
        this.txt = txt;
        this.fontSize = fontSize;
        this.isUnderLine = isUnderLine;
        this.isOutLine = isOutLine;
        this.data = data;
    }
}

class ZUIRichElementImage : ZUIRichElement
{
    public string path { get; protected set; }

    public ZUIRichElementImage(string path, string data)
    {
        this.type = RichType.IMAGE;
        this.path = path;
        this.data = data;
    }
}

/// <summary>
/// Stores a path, the fs value and data. It sets no color.
/// </summary>
class ZUIRichElementAnim : ZUIRichElement
{
    public string path { get; protected set; }
    public float fs { get; protected set; }
    public ZUIRichElementAnim(string path, float fs, string data)
    {
        this.type = RichType.ANIM;
        this.path = path;
        this.data = data;
        this.fs = fs;
    }
}
class ZUIRichElementNewline : ZUIRichElement
{
    public ZUIRichElementNewline()
    {
        this.type = RichType.NEWLINE;
    }
}
/// <summary>
/// Holds a reusable node. isUse starts false, and the shown code never sets it.
/// </summary>
class ZUIRichCacheElement : UnityEngine.Object
{
    public bool isUse;
    public GameObject node;

    public ZUIRichCacheElement(GameObject node)
    {
        this.node = node;
    }
}
