/*
 * Extends ZUIList into a list that settles with one cell centred in the viewport. When a drag
 * ends, _CaculCenterIdx picks the cell whose world position is closest to rootContent's, and
 * TweenToIdx moves childRoot so that this cell's centre lines up with the viewport's. GotoIndex
 * makes the same move as an instant jump. Each centring recomputes the centre index and raises
 * onCenterItemChange only when it changes. With scaleEffset on, frameShowView scales cells down by
 * their distance from the centre, using the reciprocal mask length set in initComponents.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.EventSystems;
using DG.Tweening;
public class ZUIRaisedList : ZUIList
{
    [Range(0, 1)]
    [Tooltip("缩放因子")]
    public float scaleFactor = 1;
    [Tooltip("缓动速度")]
    public float tweenVelocity = 2500;
    [Tooltip("近大远小的缩放效果")]
    public bool scaleEffset = false;

    protected float _maskLengthenR = 0;     //纵深 的倒数
    public Action<int, object[]> onCenterItemChange;
    /// <summary>
    /// It starts at -1, and the computed index is never negative, so the first centring raises
    /// onCenterItemChange whenever a listener is set.
    /// </summary>
    private int _curCenterIdx = -1;
    protected override void Start()
    {
        base.Start();
        ZUIEventListener.AddCallback(gameObject, _OnDragEnd, ZUIEventType.EndDrag);
    }

    //初始化组件
    protected override void initComponents()
    {
        base.initComponents();
        // Unrestricted movement lets the content rest at offsets that centre the first or last
        // cell, which lie beyond the ends of the scroll range.
        this.scroll.movementType = UnityEngine.UI.ScrollRect.MovementType.Unrestricted;
        if (deriction == Deriction.Horizontal)
        {
            _maskLengthenR = getMaskRect().width;
        }
        else
        {
            _maskLengthenR = getMaskRect().height;
        }
        // Reciprocal of the mask length along the scroll axis; for example, an 800-unit mask gives
        // 0.00125, which _AdjustSizeAndSibling multiplies by.
        _maskLengthenR = 1 / _maskLengthenR;
    }


    /// <summary>
    /// 跳转到 某个cell 位置
    /// [虚函数],便于子类重写
    /// </summary>
    /// <param name="idx"></param>
    public override void GotoIndex(int idx)
    {
        this.StopMovement();
        float itemOffset = GetIndexOffset(idx);
        float offsetEnd;
        float offsetScale;
        if (alignment == Alignment.LeftOrTop)
        {
            offsetEnd = 1;
            offsetScale = -1;
        }
        else
        {
            offsetEnd = 0;
            offsetScale = 1;
        }
        if (deriction == Deriction.Vertical)
        {
            // Subtracting half the viewport minus half the cell puts the cell's centre at the
            // viewport's centre: viewport 600, cell 100 and cell offset 1000 give 750. With
            // LeftOrTop and content height 2000, the position is 1 - 750 / 1400 ≈ 0.46, since 1 is
            // the top of a vertical ScrollRect.
            itemOffset -= rootContent.rect.height * 0.5f - adapterList[idx].rect.height * 0.5f;
            scroll.verticalNormalizedPosition = offsetEnd + offsetScale * itemOffset / (this.childRoot.rect.height - this.rootContent.rect.height);
        }
        else if (deriction == Deriction.Horizontal)
        {
            itemOffset -= rootContent.rect.width * 0.5f - adapterList[idx].rect.width * 0.5f;
            // Horizontal 0 is the left end, so the formula is mirrored: the same 750 over a 1400
            // range gives about 0.54 with LeftOrTop.
            this.scroll.horizontalNormalizedPosition = 1 - offsetEnd - offsetScale * itemOffset / (this.childRoot.rect.width - this.rootContent.rect.width);
        }
        updateView(false);
        _CaculCenterIdx();
    }


    #region 滑动到某索引
    public void TweenToIdx(int idx)
    {
        float itemOffset = GetIndexOffset(idx);
        if (deriction == Deriction.Vertical)
        {
            itemOffset -= rootContent.rect.height * 0.5f - adapterList[idx].rect.height * 0.5f;
        }
        else if (deriction == Deriction.Horizontal)
        {
            itemOffset -= rootContent.rect.width * 0.5f - adapterList[idx].rect.width * 0.5f;
        }

        float curOffset = GetCurrentOffset();
        float diffOffset = 0;
        if (deriction == Deriction.Vertical)
        {
            diffOffset = Mathf.Abs(itemOffset - curOffset);
        }
        else
        {
            diffOffset = Mathf.Abs(itemOffset - curOffset);
        }
        // The duration grows with distance: 500 units at the default 2500 per second take 0.2 s,
        // and a cell already centred gets a zero-length tween.
        this.TweenToOffset(itemOffset, diffOffset / tweenVelocity, Ease.OutQuad);
    }


    public override void TweenToOffset(float offset, float time, Ease ease = Ease.Linear)
    {
        if (this.childRoot == null)
        {
            return;
        }
        this.StopMovement();
        Vector3 to = this.childRoot.localPosition;
        float destOffset = GetCurrentOffset();
        if (deriction == Deriction.Vertical)
        {
            // childRoot moves by the gap between the target and current offsets: current 200 and
            // target 750 raise y by 550, while in the horizontal case x falls by 550.
            to.y = offset - destOffset + this.childRoot.localPosition.y;
        }
        else
        {
            to.x = this.childRoot.localPosition.x - (offset - destOffset);

        }
        tween = this.childRoot.DOLocalMove(to, time).SetEase(ease).OnUpdate(_OnTweenUpdate).OnComplete(_OnTweenComplete);
    }
    protected void _OnTweenComplete()
    {
        _CaculCenterIdx();
    }
    #endregion


    //调整 单元格缩放和空间索引
    protected void _AdjustSizeAndSibling(int idx)
    {
        if (!scaleEffset)
        {
            return;
        }
        if (adapterList[idx].instance == null)
        {
            return;
        }
        //以下假定是 父节点 和根节点的 世界坐标是一样的

        //根据偏差值 搞个缩放效果
        float diffValue;
        if (deriction == Deriction.Horizontal)
        {
            diffValue = Mathf.Abs(adapterList[idx].instance.transform.position.x - rootContent.position.x);
        }
        else
        {
            diffValue = Mathf.Abs(adapterList[idx].instance.transform.position.y - rootContent.position.y);
        }
        // The world-space distance is multiplied by 100 and then by the mask reciprocal: 2 units
        // give 200, so an 800 mask gives d = 0.75, and scaleFactor 0.5 then gives 0.75 × lerp(0.5,
        // 1, 0.75) = 0.75 × 0.875 ≈ 0.66. A cell at the centre keeps scale 1; one a full mask
        // length away scales to 0.
        diffValue *= 100;
        float d;
        if (diffValue <= Single.Epsilon)
        {
            d = 1;
        }
        else
        {
            d = 1 - diffValue * _maskLengthenR;
        }
        d = Mathf.Clamp(d, 0, 1);
        d *= Mathf.Lerp(this.scaleFactor, 1, d);
        adapterList[idx].instance.transform.localScale = new Vector3(d, d, 1f);
    }


    //分帧刷新视图
    protected override IEnumerator frameShowView()
    {
        if (!pool.doRecycle)
        {
            ZUIListAdapter data;
            for (int i = 0; i < adapterList.Count; i++)
            {
                data = adapterList[i];
                if (data.willBeShown && data.willChangeShowState)
                {
                    // When FrameDealNum is positive, a frame is yielded before every QueueNum-th
                    // cell that is about to become visible; other cells are set up without
                    // waiting.
                    if (FrameDealNum > 0 && i % QueueNum == 0)
                    {
                        yield return null;
                    }
                }
                data.setupView(childRoot);
                _AdjustSizeAndSibling(i);
            }
        }
        else
        {
            // A sorted copy is iterated because adapterList can change while the coroutine waits,
            // so the scaling index is looked up again with IndexOf.
            this.adapterListCopy.Clear();
            this.adapterListCopy.AddRange(adapterList);
            //排序 越在下面的先刷新
            this.adapterListCopy.Sort(sortRefreshIndex);

            ZUIListAdapter data;
            for (int i = 0, len = adapterListCopy.Count; i < len; i++)
            {
                data = adapterListCopy[i];
                if (data.willBeShown && data.willChangeShowState)
                {
                    if (FrameDealNum > 0 && i % QueueNum == 0)
                    {
                        yield return null;
                    }
                }
                // Cells removed while this pass was waiting have been disposed.
                if (data.prefab == null) continue;
                data.setupView(childRoot);
                _AdjustSizeAndSibling(adapterList.IndexOf(data));
            }
        }
    }

    //拖拽释放后
    protected void _OnDragEnd(GameObject go, PointerEventData evtData)
    {
        // An empty list has no cell to centre. When no cell has an instance, _CaculCenterIdx
        // returns 0 and the instance check below stops the tween.
        if (adapterList.Count == 0)
        {
            return;
        }
        int idx = _CaculCenterIdx();
        ZUIListAdapter adpt = adapterList[idx];
        if (adpt.instance == null)
        {
            return;
        }
        TweenToIdx(idx);
    }



    /// <summary>
    /// 计算中心点偏差值,最小偏差的就是 中心点索引
    /// </summary>
    protected int _CaculCenterIdx()
    {
        float diffValueMin = -1;
        int idxMin = 0;
        for (int i = 0; i < adapterList.Count; i++)
        {
            ZUIListAdapter adpt = adapterList[i];
            if (adpt.instance == null)
            {
                continue;
            }
            //以下假定是 父节点 和根节点的 世界坐标是一样的

            float diffValue;
            if (deriction == Deriction.Horizontal)
            {
                diffValue = Mathf.Abs(adpt.instance.transform.position.x - rootContent.position.x);
            }
            else
            {
                diffValue = Mathf.Abs(adpt.instance.transform.position.y - rootContent.position.y);
            }
            // The -1 sentinel accepts the first cell with an instance; on ties the earlier index
            // is kept.
            if (diffValueMin < 0 || diffValue < diffValueMin)
            {
                diffValueMin = diffValue;
                idxMin = i;
            }
        }
        // The centre cell's stored view parameters go to the listener.
        if (_curCenterIdx != idxMin && onCenterItemChange != null)
        {
            //获得 中心节点的索引
            onCenterItemChange(idxMin, adapterList[idxMin].view.GetParams());
        }
        _curCenterIdx = idxMin;
        return idxMin;
    }
}
