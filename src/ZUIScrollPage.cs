/*
 * Snaps a horizontal ScrollRect to evenly spaced pages, one per active child of its content. After
 * a 0.1 second delay from Start, Update rebuilds the page positions whenever the active child
 * count changes. While no drag is in progress, it also eases horizontalNormalizedPosition toward
 * targethorizontal. Ending a drag picks the nearest page, while the optional previous and next
 * buttons step one page at a time through GotoIndex. Both paths update currentPageIndex, the
 * ZUITable indicator and the button visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

/// <summary> 
///  ScrollView分页效果 需要绑定使用
///       ScrollView StickScrollRaw,EnhancedScroller
/// </summary>
[DisallowMultipleComponent]
public class ZUIScrollPage : MonoBehaviour, UnityEngine.EventSystems.IBeginDragHandler, UnityEngine.EventSystems.IEndDragHandler
{
    //老是出现预先设定的pages不是滚动顺序导致错误切页出现乱跳
    private List<float> pages = new List<float>();
    /// <summary>
    /// Starts at -1 so the first snap after the pages are built always counts as a page change.
    /// </summary>
    private int currentPageIndex = -1;
    private ScrollRect rect;
    public ZUITable m_CurPages;
    public GameObject m_PrevBtn;
    public GameObject m_NextBtn;
    private ScrollRect scroll;
    private float targethorizontal;
    private bool isDrag;
    public Action<int> OnPageChanged;
    /// <summary>
    /// 滑动速度
    /// </summary>
    public float smooting = 4;
    private float startime;
    private float delay = 0.1f;

    void Start()
    {
        this.rect = transform.GetComponent<ScrollRect>();
        startime = Time.time;
        if (m_PrevBtn != null)
        {
            m_PrevBtn.OverWriteEventListener(ZUIEventType.Click, _OnPrevClick);
        }
        if (m_NextBtn != null)
        {
            m_NextBtn.OverWriteEventListener(ZUIEventType.Click, _OnNextClick);
        }
    }

    void _OnPrevClick(GameObject arg1, UnityEngine.EventSystems.PointerEventData arg2)
    {
        if (currentPageIndex <= 0)
        {
            return;
        }
        GotoIndex(currentPageIndex - 1);
    }

    /// <summary>
    /// On the first page only Next is shown, on the last page only Previous, and on any other page
    /// both.
    /// </summary>
    void SetBtnState()
    {
        if (currentPageIndex <= 0)
        {
            if (m_NextBtn != null)
            {
                m_NextBtn.SetActive(true);
            }
            if (m_PrevBtn != null)
            {
                m_PrevBtn.SetActive(false);
            }
        }
        else if (currentPageIndex >= pages.Count - 1)
        {
            if (m_NextBtn != null)
            {
                m_NextBtn.SetActive(false);
            }
            if (m_PrevBtn != null)
            {
                m_PrevBtn.SetActive(true);
            }
        }
        else
        {
            if (m_NextBtn != null)
            {
                m_NextBtn.SetActive(true);
            }
            if (m_PrevBtn != null)
            {
                m_PrevBtn.SetActive(true);
            }
        }

    }

    void _OnNextClick(GameObject arg1, UnityEngine.EventSystems.PointerEventData arg2)
    {
        if (currentPageIndex >= pages.Count - 1)
        {
            return;
        }
        GotoIndex(currentPageIndex + 1);
    }

    public void StopMovement()
    {
    }

    /// <summary>
    /// Reached only from the two click handlers, which check bounds first; unlike OnEndDrag it does
    /// not raise OnPageChanged.
    /// </summary>
    void GotoIndex(int idx)
    {
        targethorizontal = pages[idx];
        currentPageIndex = idx;
        if (m_CurPages != null)
        {
            m_CurPages.SetCurrentIndex(currentPageIndex);
        }
        SetBtnState();
    }

    void _onTweenComplete()
    {
        targethorizontal = rect.horizontalNormalizedPosition;
        isTweed = false;
    }

    bool isTweed = false;
    protected void _OnTweenUpdate()
    {
    }

    void Update()
    {
        if(Time.time - startime < delay)
        {
            return;
        }
        UpdatePages();
        if (!isDrag && pages.Count > 0)
        {
            // Exponential approach: each frame closes Time.deltaTime * smooting of the remaining
            // gap. For example, at 60 fps with smooting 4 that is about 0.067 of the gap, so the
            // view slows as it nears the page.
            rect.horizontalNormalizedPosition = Mathf.Lerp(rect.horizontalNormalizedPosition, targethorizontal, Time.deltaTime * smooting);
        }
   }

    public void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        isDrag = true;
    }

    public void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        //强制取消
        isDrag = false;
        if (pages.Count == 0)
        {
            return;
        }
        float posX = rect.horizontalNormalizedPosition;
        int index = 0;
        // Example with 5 pages [0, 0.25, 0.5, 0.75, 1] and posX 0.6: the distances are 0.6, 0.35,
        // 0.1, 0.15 and 0.4, so index 2 wins; on a tie the lower index is kept because the
        // comparison is strict.
        float offset = Mathf.Abs(pages[index] - posX);
        //找到最接近的一页
        for (int i = 1; i < pages.Count; i++)
        {
            float diff = Mathf.Abs(pages[i] - posX);
            if (diff < offset)
            {
                index = i;
                offset = diff;
            }
        }
        if (index != currentPageIndex)
        {
            currentPageIndex = index;
            if (OnPageChanged != null)
            {
                OnPageChanged.Invoke(currentPageIndex);
            }
            if (m_CurPages != null)
            {
                m_CurPages.SetCurrentIndex(currentPageIndex);
            }
            SetBtnState();
        }
        targethorizontal = pages[index];
    }

    //主动刷新下列表 因为可能item的active已经设置但是布局还没有计算
    private void UpdatePages()
    {
        // Counts only children whose own active flag is set, so hidden items get no page.
        int count = rect.content.childCount;
        int activeCount = 0;
        for (int i = 0; i < count; i++)
        {
            if (rect.content.GetChild(i).gameObject.activeSelf)
            {
                ++activeCount;
            }
        }
        count = activeCount;
        if (pages.Count != count)
        {
            // When no child is active, the previous page list is kept.
            if (count != 0)
            {
                pages.Clear();
                for (int i = 0; i < count; i++)
                {
                    float s = 0.0f;
                    if (count != 1)
                    {
                        // Spreads pages evenly over 0..1, e.g. 3 children give 0, 0.5, 1; a single
                        // child gets 0, so the division by count - 1 is never reached.
                        s = (float)i / (count - 1);
                    }
                    pages.Add(s);
                }
            }
            // Re-snaps to the nearest page of the new layout; OnEndDrag never reads eventData, so
            // null is passed.
            OnEndDrag(null);
        }
    }

    void OnDestroy()
    {
    }
}
