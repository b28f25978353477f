/*
 * A layout group that sizes itself to a target RectTransform plus padding and then positions the
 * target inside that box. The layout work happens in SetLayoutVertical, which uses the first child
 * when no target is set. Update compares the target's size with the size stored at the last layout
 * and asks for a rebuild when it changes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 绑定一个子节点，自动跟随对应子节点的大小
/// </summary>
[ExecuteInEditMode]
[DisallowMultipleComponent]
public class ZUITargetSizeFitter : UIBehaviour,ILayoutGroup
{
    [SerializeField]
    protected RectTransform m_target;
    public RectTransform target
    {
        get { return m_target; }
        set { m_target = value; SetDirty(); }
    }

    [SerializeField] protected RectOffset m_padding = new RectOffset();
    public RectOffset padding
    {
        get { return m_padding; }
        set { m_padding = value; SetDirty(); }
    }


    [System.NonSerialized]
    private RectTransform m_Rect;
    protected RectTransform rectTransform
    {
        get
        {
            if (m_Rect == null)
                m_Rect = GetComponent<RectTransform>();
            return m_Rect;
        }
    }




    #region Layout

    public void SetLayoutHorizontal()
    {
    }

    private Vector2 targetSizeCache;
    public void SetLayoutVertical()
    {
        // Assigning through the property also calls SetDirty, so choosing the first child requests
        // another rebuild.
        if (target == null&& rectTransform.childCount>0)
        {
            target = rectTransform.GetChild(0) as RectTransform;
        }

        if (target == null)
        {
            Debug.LogWarning("target未赋值");
            return;
        }


        //本身position不动
        Vector3 pos = rectTransform.localPosition;
        rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
        rectTransform.anchorMin = new Vector2(0.5f,0.5f);
        Vector2 fitterSize = new Vector2(target.rect.width + padding.left + padding.right, target.rect.height + padding.top + padding.bottom);
        rectTransform.sizeDelta = fitterSize;
        rectTransform.localPosition = pos;

        //计算子节点的局部坐标值
        float fitPosX = (1 - rectTransform.pivot.x) * rectTransform.rect.width - (1- target.pivot.x) * target.rect.width - padding.right;
        float fitPosY = (1 - rectTransform.pivot.y )* rectTransform.rect.height - (1-target.pivot.y) * target.rect.height - padding.top;
        target.localPosition = new Vector3(fitPosX, fitPosY);
        // This size is what Update compares against to detect a later change in the target's size.
        targetSizeCache = target.rect.size;
    }
    #endregion

    private void Update()
    {
        if (target == null)
            return;
        if (targetSizeCache != target.rect.size)
        {
            SetDirty();
        }
    }

    #region DirtyLogic
    protected void SetDirty()
    {
        if (!IsActive())
            return;

        LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
    }
    #endregion
}
