/*
 * A self-sizing layout controller that sets the RectTransform's width and height to their minimum
 * or preferred layout size, clamped per axis to Min/Max fields. Property setters, enabling and
 * dimension changes mark the layout for rebuild. The layout system then calls SetLayoutHorizontal
 * and SetLayoutVertical in that order. The shared DrivenRectTransformTracker is cleared only in
 * the horizontal pass, so drives from both axes add up during one rebuild.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
 
 
/// <summary>
/// 根据UI内容自动控制RectTransform大小，需要勾选宽高自适应
/// </summary>
[ExecuteInEditMode]
[DisallowMultipleComponent]
[RequireComponent(typeof(RectTransform))]
public class ZUIContentSizeFitter : UIBehaviour, ILayoutSelfController
{
    public enum FitMode
    {
        Unconstrained,
        MinSize,
        PreferredSize,
    }

    [SerializeField] protected FitMode m_HorizontalFit = FitMode.Unconstrained;

    public FitMode horizontalFit { get { return m_HorizontalFit; } set { m_HorizontalFit = value; SetDirty(); } }
    

    [SerializeField] protected FitMode m_VerticalFit = FitMode.Unconstrained;

    public FitMode verticalFit { get { return m_VerticalFit; } set { m_VerticalFit = value; SetDirty(); } }
    

    [NonSerialized]
    private RectTransform m_Rect;
    private RectTransform rectTransform
    {
        get
        {
            if (m_Rect == null)
                m_Rect = GetComponent<RectTransform>();
            return m_Rect;
        }
    }

    private DrivenRectTransformTracker m_Tracker;



    /// <summary>
    /// The defaults span the whole float range, so the sizes are not clamped until these fields are
    /// changed. Example: preferred width 300 with MaxWidth 250 gives width 250.
    /// </summary>
    public float MinHeight = float.MinValue;
    public float MaxHeight = float.MaxValue;
    public float MinWidth = float.MinValue;
    public float MaxWidth = float.MaxValue;



    protected ZUIContentSizeFitter() {}

    #region overrie
    protected override void OnEnable()
    {
        base.OnEnable();
        SetDirty();
    }

    protected override void OnDisable()
    {
        // Clearing the tracker releases the driven sizeDelta fields, so they can be edited again
        // while the component is disabled.
        m_Tracker.Clear();
        LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
        base.OnDisable();
    }

    protected override void OnRectTransformDimensionsChange()
    {
        SetDirty();
    }
    #endregion

    private void HandleSelfFittingAlongAxis(int axis,float minValue,float maxValue)
    {
        FitMode fitting = (axis == 0 ? horizontalFit : verticalFit);
        if (fitting == FitMode.Unconstrained)
        {
            return;
        }

        // The tracker marks the sizeDelta axis as driven. This locks it in the Inspector and
        // records that this component controls it. Reading rectTransform here also fills m_Rect,
        // which the size calls below use directly.
        m_Tracker.Add(this, rectTransform, (axis == 0 ? DrivenTransformProperties.SizeDeltaX : DrivenTransformProperties.SizeDeltaY));

        // Set size to min or preferred size
        if (fitting == FitMode.MinSize)
            rectTransform.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, Mathf.Clamp(LayoutUtility.GetMinSize(m_Rect, axis), minValue, maxValue));
        else
            rectTransform.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, Mathf.Clamp(LayoutUtility.GetPreferredSize(m_Rect, axis), minValue, maxValue));
    }


    /// <summary>
    /// Calculate and apply the horizontal component of the size to the RectTransform
    /// </summary>
    public virtual void SetLayoutHorizontal()
    {
        m_Tracker.Clear();
        HandleSelfFittingAlongAxis(0, MinWidth, MaxWidth);
    }
    
    /// <summary>
    /// Calculate and apply the vertical component of the size to the RectTransform
    /// </summary>
    public virtual void SetLayoutVertical()
    {
        HandleSelfFittingAlongAxis(1, MinHeight, MaxHeight);
    }
    
    protected void SetDirty()
    {
        // Inactive components skip the rebuild request. OnEnable calls this again, so pending
        // changes are applied once the component is active again.
        if (!IsActive())
            return;
        
        LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
    }
}
