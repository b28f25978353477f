using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 边缘状态显隐组件.
/// </summary>
public class ZUIListEdgeShow : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The scroll.
    /// </summary>
    public ScrollRect scroll;

    /// <summary>
    /// When true, the markers follow the scroll position even if the content is not longer than the
    /// view.
    /// </summary>
    [Header("是否始终生效")]
    public bool alwaysEffective = false;

    /// <summary>
    /// The top show object.
    /// </summary>
    public UnityEngine.GameObject topShowObj;
    /// <summary>
    /// The top hide object.
    /// </summary>
    public UnityEngine.GameObject topHideObj;
    /// <summary>
    /// The end show object.
    /// </summary>
    public UnityEngine.GameObject endShowObj;
    /// <summary>
    /// The end hide object.
    /// </summary>
    public UnityEngine.GameObject endHideObj;

    /// <summary>
    /// 水平值是否标记过.
    /// </summary>
    private bool valueset = false;

    ///
    /// AWAKE - The function called at Awake.
    ///
    void Awake()
    {
        if (scroll == null)
        {
            scroll = GetComponent<ScrollRect>();
        }
        if (scroll != null)
        {
            // Applies the marker state once at start, so it is right before the first scroll
            // event.
            onScrollChange(scroll.normalizedPosition);
            scroll.onValueChanged.AddListener(onScrollChange);
        }
    }

    ///
    /// START - The function called at Start.
    ///
    void Start()
    {
    }

    /// <summary>
    /// Refreshes the edge state from the current scroll position.
    /// </summary>
    public void Change()
    {
        if (scroll == null)
        {
            scroll = GetComponent<ScrollRect>();
        }
        if (scroll != null)
        {
            onScrollChange(scroll.normalizedPosition);
            scroll.onValueChanged.AddListener(onScrollChange);
        }
    }
    /// <summary>
    /// Ons the scroll change.
    /// </summary>
    /// <param name="pos">Position.</param>
    private void onScrollChange(Vector2 pos)
    {
        // While the component is disabled, the markers keep whatever state they last had.
        if (!enabled)
        {
            return;
        }
        if (scroll.content != null)
        {
            valueset = false;
            // Content only counts as scrollable on an axis when its sizeDelta exceeds the view's
            // sizeDelta there, unless alwaysEffective is set.
            Vector2 scroll_size = scroll.GetComponent<RectTransform>().sizeDelta;
            Vector2 content_size = scroll.content.GetComponent<RectTransform>().sizeDelta;
            // Horizontally, normalized x is 0 at the start and 1 at the end, so the top markers
            // follow x <= 0.
            if (scroll.horizontal)
            { // 水平滑动.
                if (content_size.x > scroll_size.x || alwaysEffective)
                {// 长度允许滚动.
                    valueset = true;
                    if (topShowObj) { topShowObj.SetActive(pos.x <= 0); }
                    if (topHideObj) { topHideObj.SetActive(pos.x > 0); }
                    if (endShowObj) { endShowObj.SetActive(pos.x >= 1); }
                    if (endHideObj) { endHideObj.SetActive(pos.x < 1); }
                }
            }
            // Vertically the sense is flipped: y is 1 at the top. If both axes scroll, this block
            // runs last and its states win.
            if (scroll.vertical)
            { // 垂直滑动.
                if (content_size.y > scroll_size.y || alwaysEffective)
                {// 长度允许滚动.
                    valueset = true;
                    if (topShowObj) { topShowObj.SetActive(pos.y >= 1); }
                    if (topHideObj) { topHideObj.SetActive(pos.y < 1); }
                    if (endShowObj) { endShowObj.SetActive(pos.y <= 0); }
                    if (endHideObj) { endHideObj.SetActive(pos.y > 0); }
                }
            }
            // When no axis qualifies, all four markers are hidden, including both show markers.
            if (!valueset)
            { // 都未被标记过.
                if (topShowObj) { topShowObj.SetActive(false); }
                if (topHideObj) { topHideObj.SetActive(false); }
                if (endShowObj) { endShowObj.SetActive(false); }
                if (endHideObj) { endHideObj.SetActive(false); }
            }
        }
    }
}
