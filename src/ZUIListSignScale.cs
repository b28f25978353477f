/*
 * Scales each visible cell of a ZUIList every frame according to its world position relative to a
 * set of marker transforms, each of which carries a scale. Update asks the list for its views and
 * sets the localScale of every showing cell from GetScale. GetScale finds the nearest marker on
 * each side of the cell along the list's axis and eases between the two markers' scales. A cell
 * beyond the outermost marker takes that marker's scale.
 */
using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 按位置缩放组件.
/// </summary>
public class ZUIListSignScale : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The list.
    /// </summary>
    public ZUIList list;
    /// <summary>
    /// The scale signs.
    /// </summary>
    [Header("缩放队列")]
    public SignScale[] scaleSigns;
    /// <summary>
    /// 脏数据标记.
    /// </summary>
    private bool dirty = false;

    /// <summary>
    /// 与scale插值的方式.
    /// </summary>
    public Ease ease = Ease.Linear;

    /// <summary>
    /// 最后的滑动距离.
    /// </summary>
    private float lastOffset = -1f;

    ///
    /// START - The function called at Start.
    ///
    void Start()
    {
        if (list == null)
        {
            list = GetComponent<ZUIList>();
        }
        dirty = true;
    }

    /// <summary>
    /// 标记脏数据.
    /// </summary>
    public void SetDirty()
    {
        dirty = true;
    }
    /// <summary>
    /// 每帧按位置更新显示中元素的缩放.
    /// </summary>
    void Update()
    {
        // Without markers there is nothing to interpolate, so cell scales are left untouched.
        if (list == null || scaleSigns == null || scaleSigns.Length == 0)
        {
            return;
        }

        dirty = false;
        lastOffset = list.GetCurrentOffset();
        var views = list.GetViews();
        // Runs every frame whatever the dirty flag holds, so scales follow both scrolling and
        // tweens.
        for (int i = 0, cnt = views.Count; i < cnt; i++)
        {
            var view = views[i];
            if (view.IsShowing && view.ShowObj)
            {
                view.ShowObj.transform.localScale = GetScale(view.ShowObj.transform.position);
            }
        }
    }

    /// <summary>
    /// Gets the scale.
    /// </summary>
    /// <returns>The scale.</returns>
    /// <param name="pos">Position.</param>
    private Vector3 GetScale(Vector3 pos)
    {
        float offset = 0f;
        int signFirstIndex = -1;//最后一个小于0的信标器
        int signEndIndex = -1;//第一个大于0的信标器
        float signFirstOffset = float.MinValue;//到达最后一个小于0的信标器的距离
        float signEndOffset = float.MaxValue;//到达第一个大于0的信标器的距离
        for (int i = 0, cnt = scaleSigns.Length; i < cnt; i++)
        {
            if (list.deriction == ZUIList.Deriction.Vertical)
            {
                offset = scaleSigns[i].obj.position.y - pos.y;
            }
            else
            {
                offset = scaleSigns[i].obj.position.x - pos.x;
            }
            // A marker exactly at the cell's position (offset 0) counts on both sides, which makes
            // both indices point to the same marker.
            if (offset <= 0)
            {//为负数或0
                if (offset > signFirstOffset)
                {
                    signFirstOffset = offset;
                    signFirstIndex = i;
                }
            }
            if (offset >= 0)
            {//为正数或0
                if (offset < signEndOffset)
                {
                    signEndOffset = offset;
                    signEndIndex = i;
                }
            }
        }

        // When the cell lies beyond the markers on one side, only one index is found; copying it
        // makes both ends the same marker, so the cell takes that marker's scale.
        if (signEndIndex < 0 && signFirstIndex >= 0)
        {
            signEndIndex = signFirstIndex;
        }
        else if (signFirstIndex < 0 && signEndIndex >= 0)
        {
            signFirstIndex = signEndIndex;
        }
        if (signFirstIndex >= 0)
        {
            // Example: markers at y 0 (scale 0.5) and y 100 (scale 1) with the cell at y 25 give
            // offsets -25 and 75. The span is 100 and t is 25/100 = 0.25, so Linear ease yields a
            // scale of 0.625.
            offset = signEndOffset - signFirstOffset;
            // A zero span happens when a marker sits exactly on the cell; returning that marker's
            // scale avoids dividing by zero.
            if (offset == 0)
            {
                return scaleSigns[signFirstIndex].scale * Vector3.one;
            }
            float value = DOVirtual.EasedValue(scaleSigns[signFirstIndex].scale, scaleSigns[signEndIndex].scale, -signFirstOffset / offset, ease);
            return value * Vector3.one;
        }
        return Vector3.one;
    }

    /// <summary>
    /// Sign scale.
    /// </summary>
    [Serializable]
    public class SignScale
    {
        /// <summary>
        /// The object.
        /// </summary>
        public Transform obj;
        /// <summary>
        /// The scale.
        /// </summary>
        public float scale = 1f;
    }
}
