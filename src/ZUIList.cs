/*
 * Turns a ScrollRect into a virtualized list. Each added cell becomes a ZUIListAdapter that holds
 * a layout rect, a visibility flag and, while visible, an instance taken from a ZUIListObjectPool.
 * Reposition lazily creates the needed components, lays out every rect in updatePositions and
 * resizes the content. It then resets the scroll position and calls updateView. updateView marks
 * which rects overlap the visible window and shows or hides instances, either at once or spread
 * over frames by a coroutine. Scroll events refresh only after moving at least RefreshSensitivity
 * pixels. View objects, ZUIListCellBehaviour components and the proxy actions are told when a cell
 * is shown, refreshed or hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

/// <summary>
/// 在ScrollRect的基础上增加UIList的功能
/// </summary>
[DisallowMultipleComponent]
public class ZUIList : MonoBehaviour
{
    //拖动方向
    public enum Deriction
    {
        Vertical,//垂直方向拖动
        Horizontal//水平方向拖动
    }

    //起始位置在顶部或者底部
    public enum Alignment
    {
        LeftOrTop,//起始位置在顶部(水平方向)或者左侧(垂直方向)
        RightOrBottom//起始位置在底部(水平方向)或者右侧(垂直方向)
    }

    public Deriction deriction;//列表方向
    public Alignment alignment;//起始位置(参考Deriction可得两种组合)

    [Tooltip("显示遮罩背景")]
    public bool ShowMaskGraphic;//是否显示遮罩背景

    [Tooltip("内容铺不满时是否可以滑动(建议关闭)")]
    public bool SmallContentScrollAble;//遮罩内容小于父容器时是否能滑动

    public float CellSpaceX = 5;//位置x方向间距
    public float CellSpaceY = 5;//位置y方向间距

    public float BeginOffset = 5;//第一格相对于原点的偏移
    public float EndOffset = 5;//最后一格相对于末尾的偏移

    [Tooltip("行数或者列数")]
    public int QueueNum = 1;//多行布局时 行数或列数

    /// <summary>
    /// Compared against the scrolled distance in pixels along the scroll axis in onScrollChange;
    /// Reset raises it to at least 0.1.
    /// </summary>
    [Tooltip("Scroll位置改变多少才刷新（像素）")]
    public float RefreshSensitivity = 10;//ScrollRect的normlizedPos改变到一定量才做刷新处理

    [Tooltip("模板是否用于显示")]
    public bool UseTemplate = true;//把预设作为显示的Cell
    [Tooltip("循环利用Prefab(建议打开)")]
    public bool RecycleCells = true;//是否回收预制实例,不回收实例Inactive,再次激活时候会恢复到下一帧Awake之前的位置
    /// <summary>
    /// frameShowView only tests whether this is greater than zero; how many cells are handled
    /// between yields is set by QueueNum.
    /// </summary>
    [Tooltip("每帧处理数量(-1不分帧)")]
    public int FrameDealNum = 1;//每帧处理量

    /// <summary>
    /// -1 means no limit. Otherwise every add removes from index 0 until the count fits, so the
    /// oldest cells go first: with MaxSize 3, adding five cells drops the first two.
    /// </summary>
    [Tooltip("最大存放数量")]
    public int MaxSize = -1;//显示数量限制（复用）

    /// <summary>
    /// Read by setupView: true moves each shown instance to the last sibling, false to the first
    /// sibling.
    /// </summary>
    [NonSerialized]
    public bool PlacePositiveOrder = true;//新的Cell是否显示在顶部，默认为true

    //布局过程缓存
    protected List<ZUIListAdapter> adapterList = new List<ZUIListAdapter>();//所有适配器
    /// <summary>
    /// Reused scratch list that frameShowView sorts, so the order of adapterList itself is never
    /// changed.
    /// </summary>
    protected List<ZUIListAdapter> adapterListCopy = new List<ZUIListAdapter>();//适配器拷贝（用于排序）
    /// <summary>
    /// One pool per list, shared by every adapter; instances are queued per prefab.
    /// </summary>
    protected ZUIListObjectPool pool = new ZUIListObjectPool();//Cell对象池

    //布局相关位置
    protected ScrollRect scroll;//滚动控制
    /// <summary>
    /// Filled from this object's first child in initComponents; its pivot is forced by
    /// updatePositions and its size is set from the layout.
    /// </summary>
    protected RectTransform childRoot;//子内容布局的根节点(挂载此脚本的父节点)
    /// <summary>
    /// This object's own RectTransform, used as the viewport size when computing the visible window
    /// and scroll ranges.
    /// </summary>
    protected RectTransform rootContent;//View的大小容器

    //缓存Tween执行过程
    protected Tween tween;//执行Tween过程

    /// <summary>
    /// Null until initComponents has run, which happens in Start, Reposition or Reset.
    /// </summary>
    public RectTransform ChildRoot
    {
        get
        {
            return childRoot;
        }
    }

    //Instiate List GameObjects
    /// <summary>
    /// 初始化布局位置
    /// </summary>
    protected virtual void initComponents()
    {
        // A non-null scroll means setup already ran, so Reposition and Reset can call this every
        // time without adding components or listeners twice.
        if (scroll != null)
        {
            return;
        }

        pool.doRecycle = RecycleCells;

        //mask如果不存在就自动添加
        Mask mask = GetComponent<Mask>();
        RectMask2D rectMask = GetComponent<RectMask2D>();
        // A Mask is added only when neither mask type is present; showMaskGraphic exists only on
        // Mask, so a RectMask2D is left as it is.
        if (mask == null && rectMask == null)
        {
            mask = gameObject.AddComponent<Mask>();
        }
        if (mask != null)
        {
            mask.showMaskGraphic = ShowMaskGraphic;
        }

        //ScrollRect如果不存在就自动添加
        scroll = GetComponent<ScrollRect>();
        if (scroll == null)
        {
            scroll = gameObject.AddComponent<ZUIScrollRect>();
        }

        //如果父节点是空，就直接取指定的第一个子节点为目标父节点
        if (childRoot == null)
        {
            // Requires this object to have at least one child carrying a RectTransform;
            // GetChild(0) throws otherwise.
            childRoot = transform.GetChild(0).GetComponent<RectTransform>();
        }

        if (scroll.content == null)
        {
            //把父节点赋予ScrollRect的content
            scroll.content = childRoot;
        }

        // Only the axis matching the list direction can scroll.
        scroll.vertical = deriction == Deriction.Vertical;
        scroll.horizontal = deriction == Deriction.Horizontal;

        rootContent = GetComponent<RectTransform>();

        //绑定Scroll值改变事件
        scroll.onValueChanged.AddListener(onScrollChange);
    }

    /// <summary>
    /// Does nothing before initComponents. The Image is toggled only when the mask graphic is
    /// hidden, so it follows the mask state; Reposition passes the same value for both flags.
    /// </summary>
    public void ToggleMaskAndScroll(bool scrollValue, bool maskValue)
    {
        if (scroll == null) return;
        scroll.enabled = scrollValue;

        Mask mask = GetComponent<Mask>();
        if (mask != null)
        {
            mask.enabled = maskValue;
        }
        RectMask2D rectMask = GetComponent<RectMask2D>();
        if (rectMask != null)
        {
            rectMask.enabled = maskValue;
        }
        if (!ShowMaskGraphic)
        {
            var image = GetComponent<Image>();
            if (image != null)
                image.enabled = maskValue;
        }
    }

    /// <summary>
    /// Set when updateView is asked to run while the object is inactive or disabled; OnEnable then
    /// repeats the update as an async pass.
    /// </summary>
    private bool enbaleDirty = false;
    void OnEnable()
    {
        if (enbaleDirty)
        {
            updateView(true);
        }
    }

    /// <summary>
    /// 延后初始化组件
    /// </summary>
    protected virtual void Start()
    {
        initComponents();
    }

    /// <summary>
    /// 滚动回调
    /// </summary>
    /// <param name="pos"></param>
    protected virtual void onScrollChange(Vector2 pos)
    {
        // Converts the normalized scroll value into pixels along the scroll axis: with pos.y 0.5,
        // content height 1000 and viewport 400, lenPos is 0.5 * 600 = 300.
        float lenPos = 0;
        if (deriction == Deriction.Horizontal)
        {
            lenPos = pos.x * (childRoot.rect.width - rootContent.rect.width);
        }
        else if (deriction == Deriction.Vertical)
        {
            lenPos = pos.y * (childRoot.rect.height - rootContent.rect.height);
        }
        // With sensitivity 10, a move from 300 to 305 is ignored. The stored value changes only
        // when a refresh happens, so small moves add up until they cross the threshold.
        if (Mathf.Abs(lenPos - lastNorlmalizedPos) < RefreshSensitivity) return;

        lastNorlmalizedPos = lenPos;

        updateView(true);
    }

    private float lastNorlmalizedPos = 0;//上一次滚动位置

    /// <summary>
    /// false sorts before true, so cells leaving the view are handled first and their instances go
    /// back to the pool before visible cells ask for one. Ties are ordered by view.Index.
    /// </summary>
    protected int sortRefreshIndex(ZUIListAdapter la1, ZUIListAdapter la2)
    {
        if (la1.willBeShown == la2.willBeShown)
        {
            return la1.view.Index.CompareTo(la2.view.Index);
        }
        return la1.willBeShown.CompareTo(la2.willBeShown);
    }

    /// <summary>
    /// Returns the visible window in the same space as the adapter rects: origin at the content's
    /// top-left, y growing downward. Vertical example: content 1000, viewport 400,
    /// verticalNormalizedPosition 0.25 gives y = 600 * 0.75 = 450. Horizontal uses x = (content
    /// width - viewport width) * horizontalNormalizedPosition.
    /// </summary>
    protected Rect getMaskRect()
    {
        if (deriction == Deriction.Vertical)
        {
            return new Rect(0, (childRoot.rect.height - rootContent.rect.height) * (1 - scroll.verticalNormalizedPosition), rootContent.rect.width, rootContent.rect.height);
        }
        else if (deriction == Deriction.Horizontal)
        {
            return new Rect((childRoot.rect.width - rootContent.rect.width) * scroll.horizontalNormalizedPosition, 0, rootContent.rect.width, rootContent.rect.height);
        }
        return new Rect();
    }

    //这是刷新所有内容的一个入口
    public void Reposition()
    {
        // Full rebuild that also sends the scroll back to the start edge.
        Reposition(true);
    }

    /// <summary>
    /// The order matters. Components must exist before layout, layout must size childRoot before
    /// canScroll is measured, and the scroll position must be set before updateView computes the
    /// visible window.
    /// </summary>
    public void Reposition(bool resetOffset)
    {
        initComponents();

        //这个函数调用后，所有的Cell的布局信息都会被更新
        updatePositions();

        bool canScroll = true;

        //判断是否能在横向和竖向上滑动
        if (deriction == Deriction.Horizontal)
        {
            canScroll = childRoot.rect.width > rootContent.rect.width;
        }
        else if (deriction == Deriction.Vertical)
        {
            canScroll = childRoot.rect.height > rootContent.rect.height;
        }

        if (resetOffset || (!canScroll && !SmallContentScrollAble))//可滚动的时候不需要归位，归位会导致已经到尽头了和归位前的状态判断不同）
        {
            if (deriction == Deriction.Vertical)
            {
                // Vertical start: 1 is the top, 0 the bottom. Horizontal start: LeftOrTop gives 0
                // (left), RightOrBottom gives 1 (right).
                scroll.verticalNormalizedPosition = alignment == Alignment.LeftOrTop ? 1 : 0;
            }
            else if (deriction == Deriction.Horizontal)
            {
                scroll.horizontalNormalizedPosition = 1 - (alignment == Alignment.LeftOrTop ? 1 : 0);
            }

            // Cleared so the next scroll event is measured from the start position.
            lastNorlmalizedPos = 0;
        }

        updateView();
        // When the content fits and SmallContentScrollAble is off, both scrolling and masking are
        // switched off.
        canScroll = canScroll || SmallContentScrollAble;
        ToggleMaskAndScroll(canScroll, canScroll);
    }

    /// <summary>
    /// Refreshes every adapter; refreshView itself skips the view and proxy refresh for cells that
    /// have no instance.
    /// </summary>
    public void RefreshView()
    {
        for (int i = 0; i < adapterList.Count; i++)
        {
            adapterList[i].refreshView();
        }
    }

    /// <summary>
    /// A null predicate refreshes every cell; otherwise only cells whose params make it return
    /// true.
    /// </summary>
    public void RefreshView(Func<object[], bool> func)
    {
        for (int i = 0; i < adapterList.Count; i++)
        {
            if (func != null && !func(adapterList[i].view.GetParams()))
            {
                continue;
            }
            adapterList[i].refreshView();
        }
    }

    /// <summary>
    /// Same filter as the Func overload, but calls a Lua function through uLuaTools.NoGCLuaFuncCall
    /// with each cell's params and uses its bool result.
    /// </summary>
    public void RefreshViewForLua(LuaInterface.LuaFunction func)
    {
        for (int i = 0; i < adapterList.Count; i++)
        {
            if (func != null && !uLuaTools.NoGCLuaFuncCall<bool>(func, adapterList[i].view.GetParams()))
            {
                continue;
            }
            adapterList[i].refreshView();
        }
    }

    /// <summary>
    /// The running frameShowView pass; updateView stops it before starting a new one, so only one
    /// pass runs at a time.
    /// </summary>
    private Coroutine viewCoroutine = null;
    /// <summary>
    /// idx is the list position; an index out of range is ignored.
    /// </summary>
    public void RefreshView(int idx)
    {
        if (idx >= 0 && adapterList.Count > idx)
        {
            adapterList[idx].refreshView();
        }
    }

    /// <summary>
    /// 刷新可视范围布局
    /// </summary>
    protected void updateView(bool isAsync = true)
    {
        // Coroutines cannot start on an inactive object, so the update is deferred to OnEnable.
        if (!gameObject.activeInHierarchy || !enabled)
        {
            enbaleDirty = true;
        }
        else
        {
            enbaleDirty = false;
            // Every visibility flag is computed before any instance is touched, so a pass sees one
            // consistent view window.
            Rect viewMaskRect = getMaskRect();
            //计算所有的布局信息，计算完成后，就知道哪些是可以被显示的，哪些是不会被显示的
            for (int i = 0, len = adapterList.Count; i < len; i++)
            {
                ZUIListAdapter data = adapterList[i];
                data.calculateView(viewMaskRect);
            }

            //异步布局
            if (isAsync)
            {
                // A pass still waiting between frames is abandoned; the new pass starts from the
                // current flags.
                if (viewCoroutine != null) StopCoroutine(viewCoroutine);
                viewCoroutine = StartCoroutine(frameShowView());
            }
            else
            {
                //非异步立即刷新所有的内容
                for (int i = 0, len = adapterList.Count; i < len; i++)
                {
                    ZUIListAdapter data = adapterList[i];
                    // The synchronous path walks the list in order and does no hidden-first
                    // sorting.
                    data.setupView(childRoot);
                }
            }
        }
    }

    /// <summary>
    /// 逐帧渲染显示
    /// </summary>
    /// <returns></returns>
    protected virtual IEnumerator frameShowView()
    {
        // Without recycling, hidden cells are only deactivated, so list order is enough.
        if (!pool.doRecycle)
        {
            ZUIListAdapter data = null;
            for (int i = 0; i < adapterList.Count; i++)
            {
                data = adapterList[i];
                //隐藏的如果是可显示的切换到显示的 开启协同等待FrameDealNum帧处理不会引起卡顿
                if (data.willBeShown && data.willChangeShowState && FrameDealNum > 0)
                {
                    // Yields only when the cell at a multiple of QueueNum is about to be newly
                    // shown. With QueueNum 3, the pass can pause before positions 3, 6, 9 and so
                    // on, once per frame.
                    if (i > 0 && i % QueueNum == 0)
                    {
                        yield return null;
                    }
                }

                data.setupView(childRoot);
            }
        }
        else
        {
            adapterListCopy.Clear();
            //Unity4.6之后Generic.List增加了内部类型安全的Sort比较器
            //传入Comparer<T>.Create不会产生GC
            adapterListCopy.AddRange(adapterList);
            // Sorting puts departing cells first so their instances are in the pool before newly
            // visible cells ask for one.
            adapterListCopy.Sort(sortRefreshIndex);

            ZUIListAdapter data = null;
            for (int i = 0, len = adapterListCopy.Count; i < len; i++)
            {
                data = adapterListCopy[i];

                if (data.willBeShown && data.willChangeShowState && FrameDealNum > 0)
                {
                    if (i > 0 && i % QueueNum == 0)
                    {
                        yield return null;
                    }
                }

                // Cells removed while this pass was waiting have been disposed.
                if (data.prefab == null) continue;
                data.setupView(childRoot);
            }
        }
    }

    /// <summary>
    /// 更新Root节点的位置
    /// </summary>
    protected virtual void updatePositions()
    {
        // Computes every adapter's rect with the origin at childRoot's top-left, y downward, then
        // sizes childRoot to fit. Vertical lists fill QueueNum columns per row; horizontal lists
        // fill QueueNum rows per column.
        Vector2 totalSizeDelta = Vector2.zero;//位置缓存

        //设置第一个横向起始动点
        totalSizeDelta.x += BeginOffset + EndOffset - CellSpaceX;
        totalSizeDelta.y += BeginOffset + EndOffset - CellSpaceY;

        int iiIndex = 0;//列索引
        int ppIndex = 0;//行索引
        float maxWidth = 0;
        float maxHeight = 0;
        float opsMax = 0;//上一行最大值
        float totalRightPos = 0;//上一行最大值*数量
        float sizeX = BeginOffset - CellSpaceX;//x方向计算出来的坐标
        float sizeY = BeginOffset - CellSpaceY;//y方向计算出来的坐标

        if (deriction == Deriction.Vertical)
        {
            //纵向总高度
            childRoot.pivot = new Vector2(childRoot.pivot.x, 1);//必须设置为1 从顶部开始累加 必须设置childRoot才能确定之后的cell pivot
            for (int i = 0, len = adapterList.Count; i < len; i++)
            {
                //计算第几行，宽充足计算到第二行
                ppIndex = i / QueueNum;//行索引
                iiIndex = i % QueueNum;//列索引
                //计算二维数组的索引
                if (iiIndex == 0) sizeY += opsMax + CellSpaceY;//计算行
                if (iiIndex == 0) opsMax = 0;
                if (ppIndex == 0) totalRightPos = 0;
                ZUIListAdapter data = adapterList[i];

                // x uses the current cell's width for every column: width 200 and spacing 5 put
                // column 1 at 5 + 205 = 210.
                sizeX = BeginOffset + iiIndex * (data.rect.width + CellSpaceX);
                maxWidth = Mathf.Max(maxWidth, data.rect.width);
                maxHeight = Mathf.Max(maxHeight, data.rect.height);

                totalRightPos = Mathf.Max(totalRightPos, data.rect.width);//取最大值作为横向列数*cell的长
                opsMax = Mathf.Max(opsMax, data.rect.height);//取最大值作为纵向行数*cell的长
                // Adds one row's height when the row starts, and at that point opsMax holds only
                // that first cell's height. Three 100-high rows give 5 + 5 - 5 + 3 * 105 = 320.
                if (iiIndex == 0) totalSizeDelta.y += opsMax + CellSpaceY;//寻址结束分配高充足（最大列+间距）
                //设置信息
                data.posDirty = true;
                data.rect.x = sizeX;
                data.rect.y = sizeY;
            }
            //计算横向需要所有列相加（总ppIndex）*（最大列+间距）完整画完
            totalSizeDelta.x += (maxWidth + CellSpaceX) * QueueNum;
        }
        else if (deriction == Deriction.Horizontal)
        {
            // Pivot x = 0 keeps the left edge fixed as the width changes.
            childRoot.pivot = new Vector2(0, childRoot.pivot.y);//必须设置为0 从左开始累加 必须设置childRoot才能确定之后的cell pivot
            //横向总宽度
            for (int i = 0, len = adapterList.Count; i < len; i++)
            {
                //计算第几行，宽充足计算到第二行
                ppIndex = i / QueueNum;//行索引
                iiIndex = i % QueueNum;//列索引
                //计算二维数组的索引
                if (iiIndex == 0) sizeX += totalRightPos + CellSpaceX;//计算列 传入行索引ppIndex
                if (ppIndex == 0) opsMax = 0;
                if (iiIndex == 0) totalRightPos = 0;//重新计算一列之后的宽度
                ZUIListAdapter data = adapterList[i];

                // y stacks the QueueNum rows of a column using the current cell's height.
                sizeY = BeginOffset + iiIndex * (data.rect.height + CellSpaceY);
                maxWidth = Mathf.Max(maxWidth, data.rect.width);
                maxHeight = Mathf.Max(maxHeight, data.rect.height);

                totalRightPos = Mathf.Max(totalRightPos, data.rect.width);//取最大值作为横向列数*cell的长
                opsMax = Mathf.Max(opsMax, data.rect.height);//取最大值作为纵向行数*cell的长
                // Adds one column's width when it starts, using that first cell's width at this
                // point.
                if (iiIndex == 0) totalSizeDelta.x += totalRightPos + CellSpaceX;//寻址结束分配宽充足（最大列宽+间距）
                //设置信息
                data.posDirty = true;
                data.rect.x = sizeX;
                data.rect.y = sizeY;
            }
            //计算纵向需要所有行相加（总第二个索引）*（最大行+间距）完整画完
            totalSizeDelta.y += (maxHeight + CellSpaceY) * QueueNum;
        }
        //最终充足的宽高就是childRoot原始设置大小（只有一个的宽高+所有间隙）
        childRoot.sizeDelta = childRoot.sizeDelta - childRoot.rect.size + totalSizeDelta;

        // Mirrors every rect so the list starts from the right or bottom. The larger of content
        // and viewport is used, so a short list sits against the viewport's far edge. Example:
        // width 415, x 5, width 200 becomes 415 - 5 - 200 = 210.
        if (alignment == Alignment.RightOrBottom)
        {
            Rect rect = childRoot.rect;
            if ((deriction == Deriction.Horizontal && rootContent.rect.width > childRoot.rect.width) || (deriction == Deriction.Vertical && rootContent.rect.height > childRoot.rect.height))
            {
                rect = rootContent.rect;
            }
            for (int i = 0, len = adapterList.Count; i < len; i++)
            {
                var adapter = adapterList[i];
                adapter.rect.x = rect.width - adapter.rect.x - adapter.rect.width;
                adapter.rect.y = rect.height - adapter.rect.y - adapter.rect.height;
            }
        }
    }

    /// <summary>
    /// Position of the first cell marked visible by the last calculateView, or -1 if none is.
    /// </summary>
    public int GetCurrentIndex()
    {
        for (int i = 0, len = adapterList.Count; i < len; i++)
        {
            if (adapterList[i].willBeShown) return i;
        }
        return -1;
    }

    /// <summary>
    /// Returns the end of the first contiguous run of visible cells, or -1 if none is visible.
    /// </summary>
    public int GetLastVisibleIndex()
    {
        bool foundVisible = false;
        int visibleIndex = -1;
        for (int i = 0, len = adapterList.Count; i < len; i++)
        {
            if (adapterList[i].willBeShown)
            {
                foundVisible = true;
                visibleIndex = i;
            }
            else if (foundVisible)
            {
                return visibleIndex;
            }
        }
        return visibleIndex;
    }

    /// <summary>
    /// 获取指定索引节点的偏移
    /// </summary>
    /// <returns></returns>
    public float GetIndexOffset(int idx)
    {
        if (childRoot == null) return 0;
        if (idx >= 0 && idx < adapterList.Count)
        {
            if (deriction == Deriction.Vertical)
            {
                return alignment == Alignment.LeftOrTop
                    ? adapterList[idx].rect.y
                    : childRoot.rect.height - adapterList[idx].rect.y - adapterList[idx].rect.height;
            }
            else if (deriction == Deriction.Horizontal)
            {
                return alignment == Alignment.LeftOrTop
                    ? adapterList[idx].rect.x
                    : childRoot.rect.width - adapterList[idx].rect.x - adapterList[idx].rect.width;
            }
        }
        else
        {
            Debuger.Wrn("idx越界");
        }
        return 0;
    }

    /// <summary>
    /// Pixels scrolled from the start edge. Vertical LeftOrTop with delta 600 and
    /// verticalNormalizedPosition 0.25 gives 0.75 * 600 = 450.
    /// </summary>
    public float GetCurrentOffset()
    {
        if (childRoot == null) return 0;
        if (deriction == Deriction.Vertical)
        {
            float delta = childRoot.rect.height - rootContent.rect.height;
            return alignment == Alignment.LeftOrTop
                ? (1 - this.scroll.verticalNormalizedPosition) * delta
                : this.scroll.verticalNormalizedPosition * delta;
        }
        else if (deriction == Deriction.Horizontal)
        {
            float delta = childRoot.rect.width - rootContent.rect.width;
            return alignment == Alignment.LeftOrTop
                ? this.scroll.horizontalNormalizedPosition * delta
                : (1 - this.scroll.horizontalNormalizedPosition) * delta;
        }
        return 0;
    }

    /// <summary>
    /// 移动到指定项对应位置
    /// </summary>
    public virtual void GotoIndex(int idx)
    {
        StopMovement();
        // Jumps without animation; updateView then loads the cells at the new position.
        GotoOffset(GetIndexOffset(idx));
    }

    /// <summary>
    /// 定位指定项（断言）到最前面
    /// </summary>
    public void GotoItem(Func<object[], bool> selectFunc)
    {
        for (int i = 0; i < adapterList.Count; i++)
        {
            ZUIListAdapter data = adapterList[i];
            if (selectFunc(data.view.GetParams()))
            {
                GotoIndex(data.view.Index);
                break;
            }
        }
    }

    /// <summary>
    /// 移动到指定区域内容
    /// </summary>
    public void GotoOffset(float offset)
    {
        if (scroll == null) return;
        StopMovement();
        float from = alignment == Alignment.LeftOrTop ? 1 : 0;
        float dir = alignment == Alignment.LeftOrTop ? -1 : 1;
        if (deriction == Deriction.Vertical)
        {
            scroll.verticalNormalizedPosition = Mathf.Clamp(from + dir * offset / (childRoot.rect.height - rootContent.rect.height), 0, 1);
        }
        else if (deriction == Deriction.Horizontal)
        {
            scroll.horizontalNormalizedPosition = Mathf.Clamp(1 - from - dir * offset / (childRoot.rect.width - rootContent.rect.width), 0, 1);
        }
        updateView();
    }

    /// <summary>
    /// 动态移动到指定项对应位置
    /// </summary>
    public virtual void TweenToIdx(int idx, float time, Ease ease = Ease.Linear)
    {
        // The offset is taken from the layout at call time; the tween does not follow later layout
        // changes.
        TweenToOffset(GetIndexOffset(idx), time, ease);
    }

    /// <summary>
    /// 动态移动到指定区域内容
    /// </summary>
    public virtual void TweenToOffset(float offset, float time, Ease ease = Ease.Linear)
    {
        if (childRoot == null) return;
        StopMovement();
        Vector3 endValue = childRoot.localPosition;
        float currentOffset = GetCurrentOffset();

        if (deriction == Deriction.Vertical)
        {
            endValue.y = offset - currentOffset + childRoot.localPosition.y;
        }
        else
        {
            endValue.x = (alignment == Alignment.LeftOrTop ? currentOffset - offset : offset - currentOffset) + childRoot.localPosition.x;
        }

        // The tween's update feeds the current scroll value to onScrollChange, so cells are loaded
        // while the content moves.
        tween = childRoot.DOLocalMove(endValue, time).SetEase(ease).OnUpdate(_OnTweenUpdate);
    }

    /// <summary>
    /// Reads scroll.normalizedPosition, which reflects the content position the tween has just set.
    /// </summary>
    protected void _OnTweenUpdate()
    {
        onScrollChange(this.scroll.normalizedPosition);
    }

    /// <summary>
    /// Stops ScrollRect inertia and kills any running tween, so a new jump or tween does not
    /// compete with an old motion.
    /// </summary>
    public void StopMovement()
    {
        if (scroll == null) return;
        scroll.StopMovement();
        if (tween != null)
        {
            tween.Kill();
            tween = null;
        }
    }

    /// <summary>
    /// Disposes every cell and empties the list but keeps the components. Unity also calls a method
    /// named Reset when the component is reset in the editor.
    /// </summary>
    public virtual void Reset()
    {
        initComponents();
        for (int i = 0, len = adapterList.Count; i < len; i++)
        {
            adapterList[i].dispose();
        }
        adapterList.Clear();
        lastNorlmalizedPos = 0;
        pool.doRecycle = RecycleCells;

        // Keeps a positive threshold, so onScrollChange skips movements smaller than 0.1 pixel.
        RefreshSensitivity = Mathf.Max(0.1f, RefreshSensitivity);

        if (scroll != null)
        {
            scroll.horizontal = deriction == Deriction.Horizontal;
            scroll.vertical = deriction == Deriction.Vertical;
            Mask mask = scroll.GetComponent<Mask>();
            if (mask != null)
            {
                mask.showMaskGraphic = ShowMaskGraphic;
            }
        }
    }

    /// <summary>
    /// Stores the new params and passes them to the view without redrawing; call RefreshView(idx)
    /// to show them.
    /// </summary>
    public void SetCellParam(int idx, params object[] param)
    {
        if (idx >= 0 && idx < adapterList.Count)
        {
            adapterList[idx].datas = param;
            adapterList[idx].view.SetParam(param);
        }
    }

    /// <summary>
    /// 添加显示类型
    /// </summary>
    /// <param name="prefab"></param>
    /// <param name="param"></param>
    [LuaInterface.NoToLua]
    public void AddCells<T>(GameObject prefab, IList paramList) where T : ZUIListCellView, new()
    {
        for (int i = 0, len = paramList.Count; i < len; i++)
        {
            ZUIListAdapter data = new ZUIListAdapter(this, prefab, pool, new T(), adapterList.Count, paramList[i]);
            adapterList.Add(data);
        }

        while (MaxSize != -1 && this.GetCellLength() > MaxSize)
        {
            this.RemoveCellAt(0);
        }
    }

    /// <summary>
    /// 添加显示类型
    /// </summary>
    /// <param name="prefab"></param>
    /// <param name="param"></param>
    public void AddCells(GameObject prefab, IList paramList)
    {
        // Same as the generic version, using a plain ZUIListCellView for each cell.
        for (int i = 0, len = paramList.Count; i < len; i++)
        {
            ZUIListAdapter data = new ZUIListAdapter(this, prefab, pool, new ZUIListCellView(), adapterList.Count, paramList[i]);
            adapterList.Add(data);
        }

        while (MaxSize != -1 && this.GetCellLength() > MaxSize)
        {
            this.RemoveCellAt(0);
        }
    }

    /// <summary>
    /// 添加显示类型
    /// </summary>
    /// <param name="prefab"></param>
    /// <param name="param"></param>
    [LuaInterface.NoToLua]
    public virtual void AddCell<T>(GameObject prefab, params object[] param) where T : ZUIListCellView, new()
    {
        // One cell with the given params, using a view of type T.
        ZUIListAdapter data = new ZUIListAdapter(this, prefab, pool, new T(), adapterList.Count, param);
        adapterList.Add(data);

        while (MaxSize != -1 && this.GetCellLength() > MaxSize)
        {
            this.RemoveCellAt(0);
        }
    }

    /// <summary>
    /// 添加显示类型
    /// </summary>
    /// <param name="prefab"></param>
    /// <param name="param"></param>
    public virtual void AddCell(GameObject prefab, params object[] param)
    {
        ZUIListAdapter data = new ZUIListAdapter(this, prefab, pool, new ZUIListCellView(), adapterList.Count, param);
        adapterList.Add(data);

        while (MaxSize != -1 && this.GetCellLength() > MaxSize)
        {
            this.RemoveCellAt(0);
        }
    }

    /// <summary>
    /// 删除满足条件的显示类型
    /// </summary>
    /// <param name="func"></param>
    public void RemoveCells(Func<object[], bool> func)
    {
        if (func == null) return;
        List<ZUIListCellView> list = new List<ZUIListCellView>();
        for (int i = 0, len = adapterList.Count; i < len; i++)
        {
            if (func(adapterList[i].view.GetParams()))
                list.Add(GetView(i));
        }
        for (int i = 0, len = list.Count; i < len; i++)
        {
            RemoveCell(list[i]);
        }
    }

    /// <summary>
    /// 删除指定索引的显示类型
    /// </summary>
    /// <param name="idx"></param>
    public void RemoveCellAt(int idx)
    {
        if (idx >= 0 && idx < adapterList.Count)
        {
            adapterList[idx].dispose();
            adapterList.RemoveAt(idx);
        }

        //刷新index
        for (int i = 0; i < adapterList.Count; i++)
        {
            var ada = adapterList[i];
            ada.view.Index = i;
        }

        this.RefreshView();
    }

    /// <summary>
    /// List.Insert throws when idx is greater than the count. Trimming happens before renumbering:
    /// MaxSize 3 with [a,b,c] and AddCellAt(1, x) gives [a,x,b,c], then [x,b,c].
    /// </summary>
    public void AddCellAt(int idx, GameObject prefab, params object[] param)
	{
		ZUIListAdapter data = new ZUIListAdapter(this, prefab, pool, new ZUIListCellView(), idx, param);
		adapterList.Insert(idx, data);

		while (MaxSize != -1 && this.GetCellLength() > MaxSize)
		{
			this.RemoveCellAt(0);
		}

		for (int i = 0; i < adapterList.Count; i++)
		{
			var ada = adapterList[i];
			ada.view.Index = i;
		}

		this.RefreshView();
	}

	/// <summary>
	/// 删除某个view
	/// </summary>
	public void RemoveCell(ZUIListCellView cell)
    {
        int idx = -1;
        for (int i = 0, len = adapterList.Count; i < len; i++)
        {
            if (adapterList[i].view == cell)
            {
                idx = i;
                break;
            }
        }
        if (idx >= 0)
        {
            adapterList[idx].dispose();
            adapterList.RemoveAt(idx);
        }
    }

    /// <summary>
    ///  设置尺寸
    /// </summary>
    public void SetCellSize(int idx, float x = -1, float y = -1)
    {
        if (idx >= 0 && idx < adapterList.Count)
        {
            if (x > 0)
            {
                adapterList[idx].rect.width = x;
            }
            else
            {
                adapterList[idx].rect.width = adapterList[idx].defaultSize.x;
            }

            if (y > 0)
            {
                adapterList[idx].rect.height = y;
            }
            else
            {
                adapterList[idx].rect.height = adapterList[idx].defaultSize.y;
            }
        }
    }

    /// <summary>
    /// Each action receives the list, the instance, view.Index and the params. Show runs after
    /// view.Show, hide only when recycling and before view.Hide, refresh only while an instance
    /// exists.
    /// </summary>
    [LuaInterface.NoToLua]
    public void SetProxyActions(Action<ZUIList, GameObject, int, object[]> showCb,
        Action<ZUIList, GameObject, int, object[]> hideCb,
        Action<ZUIList, GameObject, int, object[]> refreshCb)
    {
        this.onShowProxy = showCb;
        this.onHideProxy = hideCb;
        this.onRefreshProxy = refreshCb;
    }

    internal Action<ZUIList, GameObject, int, object[]> onShowProxy;
    internal Action<ZUIList, GameObject, int, object[]> onHideProxy;
    internal Action<ZUIList, GameObject, int, object[]> onRefreshProxy;

    /// <summary>
    /// Builds a new list on each call, in list order.
    /// </summary>
    public List<ZUIListCellView> GetViews()
    {
        List<ZUIListCellView> list = new List<ZUIListCellView>();
        for (int i = 0, len = adapterList.Count; i < len; i++)
        {
            list.Add(adapterList[i].view);
        }
        return list;
    }

    public int GetCellLength()
    {
        return adapterList.Count;
    }

    /// <summary>
    /// 获取索引所对应的节点
    /// </summary>
    /// <param name="idx"></param>
    /// <returns></returns>
    public ZUIListCellView GetView(int idx)
    {
        if (idx < 0 || adapterList.Count <= idx)
        {
            return null;
        }

        return adapterList[idx].view;
    }

    /// <summary>
    /// Coroutines stop first, so a waiting frameShowView cannot reach adapters that are disposed
    /// below. pool.clear only drops the queues and does not destroy pooled objects.
    /// </summary>
    void OnDestroy()
    {
        this.StopAllCoroutines();

        if (tween != null)
        {
            tween.Kill();
        }

        //释放所有
        for (int i = 0, len = adapterList.Count; i < len; i++)
        {
            adapterList[i].dispose();
        }
        pool.clear();
        pool = null;
        adapterList.Clear();
        adapterList = null;
        adapterListCopy.Clear();
        adapterListCopy = null;
        scroll = null;
        rootContent = null;
        childRoot = null;
    }
}

/// <summary>
/// 布局逻辑的核心处理
/// </summary>
public class ZUIListAdapter
{
    /// <summary>
    /// The list that created this adapter; setupView reads its sibling order and proxy actions.
    /// </summary>
    private ZUIList owner;
    /// <summary>
    /// Layout rect in childRoot's top-left space with y downward. Its size comes from the prefab or
    /// from SetCellSize, and its position from updatePositions.
    /// </summary>
    internal Rect rect;//用于布局的矩形
    internal object[] datas;//存放显示数据
    /// <summary>
    /// Result of the last calculateView; setupView and the visible-index queries act on it.
    /// </summary>
    internal bool willBeShown;//表示是否在显示范围内
    /// <summary>
    /// Set by updatePositions and when a new instance is taken; resetPosition moves the instance
    /// only while this is true.
    /// </summary>
    internal bool posDirty = false;//表示位置是否要更新
    internal GameObject prefab;//存放模板
    internal GameObject instance;//存放实例
    internal ZUIListCellView view;
    private ZUIListObjectPool pool;//存放对象池
    private ZUIListCellBehaviour behaviour;//Cell行为
    internal Vector2 defaultSize;//获取第一个Prefab的大小

    private ZUIListAdapter()
    {

    }

    /// <summary>
    /// The prefab must carry a RectTransform, because its rect size becomes the default cell size.
    /// </summary>
    internal ZUIListAdapter(ZUIList _list, GameObject _prefab, ZUIListObjectPool _pool, ZUIListCellView _view,
        int _index, params object[] _datas)
    {
        owner = _list;
        pool = _pool;
        datas = _datas;
        prefab = _prefab;
        view = _view;
        view.Index = _index;
        view.SetParam(datas);

        RectTransform prefabTrans = _prefab.GetComponent<RectTransform>();
        defaultSize.Set(prefabTrans.rect.width, prefabTrans.rect.height);
        rect.width = defaultSize.x;
        rect.height = defaultSize.y;

        // With UseTemplate, the prefab itself is put in the pool, so the first visible cell uses
        // the template instead of a clone.
        if (_list.UseTemplate)
        {
            pool.recycleObject(prefab, prefab);
        }
        // The template stays hidden until setupView activates it, whether or not it is used for
        // display.
        prefab.SetActive(false);
    }

    /// <summary>
    /// 显示状态是否改变
    /// </summary>
    internal bool willChangeShowState
    {
        // True when a visible cell has no instance yet, or a hidden cell still holds one.
        get { return willBeShown == (instance == null); }
    }

    /// <summary>
    /// 计算内容的可视性
    /// </summary>
    internal void calculateView(Rect maskRect)
    {
        // Both rects share the content's top-left space; Rect.Overlaps is strict, so a cell that
        // only touches the window's edge counts as hidden.
        willBeShown = rect.Overlaps(maskRect);
    }

    /// <summary>
    /// 显示或隐藏节点
    /// </summary>
    internal void setupView(RectTransform parent)
    {
        if (willBeShown)
        {
            if (instance == null)
            {
                posDirty = true;
                // SetParent with false keeps local values, so the position set by resetPosition is
                // relative to childRoot.
                instance = pool.getObject(prefab);
                instance.transform.SetParent(parent, false);
                if (owner.PlacePositiveOrder)
                {
                    instance.transform.SetAsLastSibling();
                }
                else
                {
                    instance.transform.SetAsFirstSibling();
                }
                instance.SetActive(true);

                // Positioned before Show and the callbacks, so they see the final placement.
                resetPosition(parent);

                view.ShowObj = instance;
                view.CacheComponents();

                view.Show();

                if (owner != null && owner.onShowProxy != null)
                    owner.onShowProxy(owner, instance, view.Index, view.GetParams());

                // The behaviour is looked up on the instance root each time it is shown, and gets
                // the view before Show.
                behaviour = instance.GetComponent<ZUIListCellBehaviour>();
                if (behaviour != null)
                {
                    behaviour.View = view;
                    behaviour.Show();
                }
            }
            else
            {
                // Already visible, or kept inactive when not recycling: the instance is moved in
                // sibling order, reactivated and moved only if posDirty is set; show callbacks do
                // not run again.
                if (owner.PlacePositiveOrder)
                {
                    instance.transform.SetAsLastSibling();
                }
                else
                {
                    instance.transform.SetAsFirstSibling();
                }
                instance.SetActive(true);

                resetPosition(parent);
            }
        }
        else if (instance != null)
        {
            // Deactivated in both modes. Without recycling, the instance stays attached to this
            // adapter for reuse; with recycling, callbacks run and it goes back to the pool.
            instance.SetActive(false);
            if (pool.doRecycle)
            {
                if (owner != null && owner.onHideProxy != null)
                    owner.onHideProxy(owner, instance, view.Index, view.GetParams());

                view.Hide();
                view.ClearComponents();

                pool.recycleObject(prefab, instance);

                if (behaviour != null)
                {
                    behaviour.Hide();
                }
                instance = null;
                behaviour = null;
                view.ShowObj = null;
            }
        }
    }

    /// <summary>
    /// 刷新位置
    /// </summary>
    private void resetPosition(RectTransform parent)
    {
        // Converts the top-left layout rect to localPosition using the template's pivot and size
        // and the parent's pivot. Parent width 415 with pivot x 0.5, rect.x 5, template width 200
        // with pivot 0.5 gives 5 + 100 - 207.5 = -102.5. Parent pivot y 1, rect.y 110, height 100,
        // pivot 0.5 gives -160.
        if (posDirty)
        {
            RectTransform prefabTrans = prefab.GetComponent<RectTransform>();
            instance.transform.localPosition =
                new Vector2(rect.x + prefabTrans.pivot.x * prefabTrans.rect.width
                    - parent.pivot.x * parent.rect.width,
                    -rect.y - (1 - prefabTrans.pivot.y) * prefabTrans.rect.height
                    + (1 - parent.pivot.y) * parent.rect.height);
            posDirty = false;
        }
    }

    /// <summary>
    /// 外部调用
    /// </summary>
    internal void refreshView()
    {
        if (instance != null)
        {
            view.Refresh();
        }
        if (behaviour != null)
        {
            behaviour.Refresh();
        }
        if (instance != null && owner != null && owner.onRefreshProxy != null)
        {
            owner.onRefreshProxy(owner, instance, view.Index, view.GetParams());
        }
    }

    /// <summary>
    /// Returns the instance to the pool and hides it without calling view or behaviour callbacks.
    /// </summary>
    internal void recycle()
    {
        if (instance != null)
        {
            pool.recycleObject(prefab, instance);
            instance.SetActive(false);
            instance = null;
        }
    }

    /// <summary>
    /// Returns any instance to the pool and clears every reference. The null prefab is what
    /// frameShowView checks to skip adapters removed during a pass.
    /// </summary>
    internal void dispose()
    {
        if (view != null)
        {
            view.recycle();
        }

        if (instance != null)
        {
            pool.recycleObject(prefab, instance);
            instance.SetActive(false);
        }
        behaviour = null;
        instance = null;
        prefab = null;
        datas = null;
        pool = null;
        view = null;
    }
}

/// <summary>
/// 对象池
/// </summary>
public class ZUIListObjectPool
{
    /// <summary>
    /// Queues of idle instances, keyed by the prefab's GetInstanceID.
    /// </summary>
    private Dictionary<int, Queue<GameObject>> objMap = new Dictionary<int, Queue<GameObject>>();
    internal bool doRecycle;

    internal ZUIListObjectPool()
    {

    }

    /// <summary>
    /// Reuses a queued instance when one exists; otherwise clones the prefab, and the caller sets
    /// the parent.
    /// </summary>
    internal GameObject getObject(GameObject prefab)
    {
        int key = prefab.GetInstanceID();
        if (objMap.ContainsKey(key) && objMap[key].Count > 0)
        {
            return objMap[key].Dequeue();
        }
        return UnityEngine.Object.Instantiate(prefab);
    }

    internal void recycleObject(GameObject prefab, GameObject instance)
    {
        int key = prefab.GetInstanceID();
        if (!objMap.ContainsKey(key))
        {
            objMap.Add(key, new Queue<GameObject>());
        }
        // The Contains check keeps an instance from being queued twice when several adapters offer
        // it.
        if (!objMap[key].Contains(instance))
        {
            objMap[key].Enqueue(instance);
        }
    }

    /// <summary>
    /// Empties the map only; the queued GameObjects are not destroyed here.
    /// </summary>
    internal void clear()
    {
        objMap.Clear();
    }
}

/// <summary>
/// Optional component on a cell prefab's root. setupView finds it on each shown instance, sets
/// View, then calls Show; refreshView calls Refresh; recycling calls Hide after the instance
/// returns to the pool.
/// </summary>
[DisallowMultipleComponent]
public class ZUIListCellBehaviour : MonoBehaviour
{
    /// <summary>
    /// Set by setupView before Show; only internal code can assign it.
    /// </summary>
    public ZUIListCellView View { get; internal set; }

    /// <summary>
    /// 显示通知
    /// </summary>
    public virtual void Show()
    {

    }

    /// <summary>
    /// 刷新通知
    /// </summary>
    public virtual void Refresh()
    {

    }

    /// <summary>
    /// 隐藏通知
    /// </summary>
    public virtual void Hide()
    {

    }
}
