/*
 * Makes a Text scrollable inside a masked area when it is larger than that area along Direction.
 * Initailize runs once, from Start or any public call. It finds or adds the Image, Mask and
 * ScrollRect on MaskRect's object and, when the Text is a child of MaskRect, stretches it over the
 * mask with its pivot on the aligned edge. NotityTextChange then sizes the Text from its preferred
 * size. It turns the ScrollRect, Image and Mask on for long text, or per SmallTxtScrollAble for
 * text that fits. SetText and the Show methods call Initailize themselves, so they work before
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUIScrollText : MonoBehaviour
{
    public ZUIList.Deriction Direction;
    public Text ContentTxt;
    public Image MaskRect;

    public bool ShowBG = true;
    public bool FixWhenStart;
    /// <summary>
    /// true TopLeft1 和false为TopLeft1 ,false BottomRight0
    /// </summary>
    public bool Align_TopLeft1_BottomRight0 = true;
    /// <summary>
    /// 太小时依旧可以滑动
    /// </summary>
    public bool SmallTxtScrollAble;
    public int Space = 3;

    private bool inited;
    private ScrollRect scroll;

    // Use this for initialization
    void Start()
    {
        Initailize();
        if (FixWhenStart)
        {
            NotityTextChange();
        }
    }

    void Initailize()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        if (MaskRect == null)
        {
            // With no mask area assigned, this object itself serves as the mask, and the first
            // Text found by GetComponentInChildren becomes the content.
            MaskRect = UIExtension.GetOrAddComponent<Image>(gameObject);
        }
        if (ContentTxt == null)
        {
            ContentTxt = GetComponentInChildren<Text>();
        }
        UIExtension.GetOrAddComponent<Mask>(MaskRect.gameObject).showMaskGraphic = ShowBG;
        scroll = UIExtension.GetOrAddComponent<ScrollRect>(MaskRect.gameObject);
        // Only one axis scrolls: horizontal when Direction is Horizontal, vertical for any other
        // value.
        scroll.horizontal = Direction == ZUIList.Deriction.Horizontal;
        scroll.vertical = !scroll.horizontal;
        scroll.content = ContentTxt.rectTransform;
        if (ContentTxt.transform.IsChildOf(MaskRect.transform))
        {
            // Stretch anchors with zero offsets make the Text cover MaskRect exactly, so in
            // NotityTextChange sizeDelta is the difference from the mask size.
            ContentTxt.rectTransform.anchorMax = new Vector2(1, 1);
            ContentTxt.rectTransform.anchorMin = new Vector2(0, 0);
            ContentTxt.rectTransform.anchoredPosition = Vector2.zero;
            ContentTxt.rectTransform.sizeDelta = Vector2.zero;
            if (Direction == ZUIList.Deriction.Horizontal)
            {
                if (Align_TopLeft1_BottomRight0)
                {
                    // A pivot on the aligned edge keeps that edge fixed as the Text grows: left
                    // for horizontal with Align_TopLeft1_BottomRight0 true, top for vertical.
                    ContentTxt.rectTransform.pivot = new Vector2(0f, 0.5f);
                }
                else
                {
                    ContentTxt.rectTransform.pivot = new Vector2(1f, 0.5f);
                }
            }
            else if (Direction == ZUIList.Deriction.Vertical)
            {
                if (Align_TopLeft1_BottomRight0)
                {

                    ContentTxt.rectTransform.pivot = new Vector2(0.5f, 1f);
                }
                else
                {
                    ContentTxt.rectTransform.pivot = new Vector2(0.5f, 0f);
                }
            }
        }
        else
        {
            Debug.LogWarning("ContentTxt is better to be the child of MaskRect");
        }
    }


    /// <summary>
    /// 显示文本改变
    /// </summary>
    public void NotityTextChange()
    {
        Initailize();
        if (Direction == ZUIList.Deriction.Vertical)
        {
            // Given the stretch anchors, the height becomes the mask height plus sizeDelta.y, i.e.
            // preferredHeight + Space, and the width the mask width minus Space. For example, mask
            // height 200, preferredHeight 500 and Space 3 give sizeDelta.y 303 and height 503.
            ContentTxt.rectTransform.sizeDelta = new Vector2(-Space, ContentTxt.preferredHeight - MaskRect.rectTransform.rect.height + Space);
            // Repeated because a wrapping Text's preferredHeight depends on its current width,
            // which the first assignment has just set.
            ContentTxt.rectTransform.sizeDelta = new Vector2(-Space, ContentTxt.preferredHeight - MaskRect.rectTransform.rect.height + Space);
            // Text that fits resets the scroll to zero and keeps the ScrollRect and Mask on only
            // if SmallTxtScrollAble is set; the Image stays visible if either ShowBG or
            // SmallTxtScrollAble is set.
            if (ContentTxt.rectTransform.rect.height <= MaskRect.rectTransform.rect.height)
            {
                UIExtension.GetOrAddComponent<ScrollRect>(MaskRect.gameObject).normalizedPosition = Vector2.zero;
                UIExtension.GetOrAddComponent<ScrollRect>(MaskRect.gameObject).enabled = SmallTxtScrollAble;
                UIExtension.GetOrAddComponent<Image>(MaskRect.gameObject).enabled = ShowBG || SmallTxtScrollAble;
                UIExtension.GetOrAddComponent<Mask>(MaskRect.gameObject).enabled = SmallTxtScrollAble;
            }
            else
            {
                UIExtension.GetOrAddComponent<ScrollRect>(MaskRect.gameObject).enabled = true;
                UIExtension.GetOrAddComponent<Image>(MaskRect.gameObject).enabled = true;
                UIExtension.GetOrAddComponent<Mask>(MaskRect.gameObject).enabled = true;
            }
        }
        else if (Direction == ZUIList.Deriction.Horizontal)
        {
            // Same sizing on the other axis: width becomes preferredWidth + Space and height the
            // mask height minus Space.
            ContentTxt.rectTransform.sizeDelta = new Vector2(ContentTxt.preferredWidth - MaskRect.rectTransform.rect.width + Space, -Space);
            ContentTxt.rectTransform.sizeDelta = new Vector2(ContentTxt.preferredWidth - MaskRect.rectTransform.rect.width + Space, -Space);
            if (ContentTxt.rectTransform.rect.width <= MaskRect.rectTransform.rect.width)
            {

                UIExtension.GetOrAddComponent<ScrollRect>(MaskRect.gameObject).normalizedPosition = Vector2.zero;
                UIExtension.GetOrAddComponent<ScrollRect>(MaskRect.gameObject).enabled = SmallTxtScrollAble;
                UIExtension.GetOrAddComponent<Image>(MaskRect.gameObject).enabled = ShowBG || SmallTxtScrollAble;
                UIExtension.GetOrAddComponent<Mask>(MaskRect.gameObject).enabled = SmallTxtScrollAble;
            }
            else
            {
                UIExtension.GetOrAddComponent<ScrollRect>(MaskRect.gameObject).enabled = true;
                UIExtension.GetOrAddComponent<Image>(MaskRect.gameObject).enabled = true;
                UIExtension.GetOrAddComponent<Mask>(MaskRect.gameObject).enabled = true;
            }
        }
    }

    public void SetText(string text)
    {
        Initailize();
        ContentTxt.text = text;
        NotityTextChange();
    }

    public void ShowBottom()
    {
        ShowNormalizedOffset(0);
    }
    public void ShowTop()
    {
        ShowNormalizedOffset(1);
    }

    public void ShowNormalizedOffset(float percent)
    {
        Initailize();
        percent = Mathf.Clamp(percent, 0, 1);
        if (scroll.enabled)
        {
            // Sets both axes; on a vertical ScrollRect 1 is the top and 0 the bottom, which
            // ShowTop and ShowBottom rely on. When NotityTextChange disabled the ScrollRect for
            // short text, nothing happens.
            scroll.normalizedPosition = new Vector2(percent, percent);
        }
    }

    void OnDestroy()
    {
        ContentTxt = null;
        MaskRect = null;
    }
}
