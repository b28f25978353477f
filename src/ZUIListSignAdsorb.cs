/*
 * Snaps a ZUIList so that the visible cell nearest an anchor transform lines up with it after the
 * user lets go and scrolling slows down. Update does nothing while the left mouse button is held,
 * and it marks the list dirty on release. It then waits until the ScrollRect velocity on both axes
 * is within adsorbSpeed, finds the nearest cell, and tweens the list's first child by the
 * remaining distance with DOTween. After each attempt, the callback set by SetAdsorbCallback
 * receives the chosen index, which GetAdsorbIndex also returns.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class ZUIListSignAdsorb : MonoBehaviour
{
    [Header("被吸附的List")]
    public ZUIList list;
    [Header("吸附对象")]
    public Transform adsorbTarget;
    [Header("ZUIList滑动触发吸附的速度")]
    public float adsorbSpeed = 10;
    [Header("吸附的缓动速度")]
    public float moveSpeed = 100;
    public Ease ease = Ease.Linear;

    private Action<int> adsorbCb = null;
    /// <summary>
    /// 上次吸附对象
    /// </summary>
    private int adsorbIndex = 0;
    private ScrollRect scroll;
    private Tween tween;
    private bool dirty = false;//标记当前未吸附,都未吸附过.不停地产生dirty, 只有当list滑动速度慢下来之后才产生对应的lastCentreIndex.
    private float lastOffset;

    void Start()
    {
        if (list == null)
        {
            list = GetComponent<ZUIList>();
        }
        if (list != null)
        {
            scroll = list.GetComponent<ScrollRect>();
        }
        if (adsorbTarget == null)
        {
            adsorbTarget = this.transform;
        }
        // Set here so that one snap is tried as soon as the list first comes to rest, without any
        // click.
        dirty = true;
    }


    public int GetAdsorbIndex()
    {
        return adsorbIndex;
    }

    public void SetAdsorbCallback(Action<int> cb)
    {
        adsorbCb = cb;
    }

    void Update()
    {
        if (list == null || scroll == null)
        {
            return;
        }

        if (Input.GetMouseButton(0))
        {//按住时候停止自动滚动
            if (tween != null)
            {
                // Killing the tween lets the user drag freely; another snap happens only after the
                // release sets dirty again.
                tween.Kill(false);
            }
            return;
        }

        if (Input.GetMouseButtonUp(0))
        {
            dirty = true;
        }

        float scrollVelocityX = scroll.velocity.x;//滑动速度
        float scrollVelocityY = scroll.velocity.y;//滑动速度

        if (scrollVelocityX > adsorbSpeed || scrollVelocityX < -adsorbSpeed ||
            scrollVelocityY > adsorbSpeed || scrollVelocityY < -adsorbSpeed)
        {//如果还有速度就别吸附了,后续会再次执行这里

        }
        else if (dirty)
        {
            lastOffset = list.GetCurrentOffset();
            // Stays -1 when no cell qualifies, and the callback receives -1 in that case.
            adsorbIndex = -1;

            List<ZUIListCellView> views = list.GetViews();
            Vector3 refPos = adsorbTarget.position;
            // float.MinValue marks that there is no candidate yet, so the first qualifying cell
            // always replaces it.
            float minOffset = float.MinValue;
            float offset = 0;
            for (int i = 0, cnt = views.Count; i < cnt; i++)
            {
                ZUIListCellView view = views[i];
                if (view.IsShowing && view.ShowObj)
                {
                    // The first and last entries returned by GetViews are never snap targets.
                    if (i != 0 && i != views.Count - 1)
                    {
                        if (list.deriction == ZUIList.Deriction.Vertical)
                        {
                            // Signed distance from the cell to the anchor along the list's axis; a
                            // positive value means the anchor lies above the cell or to its right.
                            offset = refPos.y - view.ShowObj.transform.position.y;
                        }
                        else
                        {
                            offset = refPos.x - view.ShowObj.transform.position.x;
                        }
                        if (Mathf.Abs(offset) < Mathf.Abs(minOffset) || minOffset == float.MinValue)
                        {
                            adsorbIndex = i;
                            minOffset = offset;
                        }
                    }
                }
            }
            if (minOffset != 0 && adsorbIndex >= 0)
            {
                if (tween != null)
                {
                    tween.Kill(false);
                }

                float duration = Mathf.Abs(minOffset) / moveSpeed;
                // The tween moves the list's first child, not the chosen cell, shifting it by the
                // signed distance minOffset.
                Transform firshChild = list.transform.GetChild(0);
                if (firshChild)
                {//移动第一个的位置
                    // StopMovement clears the ScrollRect's inertia so that it does not keep moving
                    // content while the tween runs.
                    scroll.StopMovement();
                    if (list.deriction == ZUIList.Deriction.Vertical)
                    {
                        tween = firshChild.DOMoveY(firshChild.position.y + minOffset, duration).SetEase(ease);
                    }
                    else
                    {
                        tween = firshChild.DOMoveX(firshChild.position.x + minOffset, duration).SetEase(ease);
                    }
                    // dirty is cleared once a snap has been tried, tween or not.
                    dirty = false;
                }
            }
            dirty = false;
            // The callback runs after every attempt, even when the nearest cell was already
            // aligned or no cell was found.
            if (adsorbCb != null)
            {
                adsorbCb(adsorbIndex);
            }
        }
    }

    void OnDestroy()
    {
        if(tween != null)
        {
            tween.Kill(false);
        }
    }
}
