///////////////////////////////////////////////////
// 玩家滑动轨迹
///////////////////////////////////////////////////
using UnityEngine;
using System.Collections.Generic;
using Tower;

public class TouchRecorder
{

    /// <summary>
    /// Path points in arrival order. AddTouch skips a position already anywhere in the list, not
    /// only the last one, so a path that crosses an earlier pixel drops that point.
    /// </summary>
    List<Vector2> touchPoints = new List<Vector2>();
    public int MiniDistance = 300;
    public bool TouchMoved = false;

    /// <summary>
    /// 检查并计算玩家滑动方向.
    /// </summary>
    public void CheckAndCalculateDeriction()
    {
        Vector2 drawDirection = Vector2.zero;
        for (int i = 0; i < touchPoints.Count; i++)
        {
            if (i != 0)
            {
                Vector2 normalizedDirection = (touchPoints[i] - touchPoints[i - 1]).normalized;
                drawDirection += normalizedDirection;
            }
        }

        // The average is taken before the length check. With 0 or 1 points it divides by -1 or 0,
        // but IsTouchesFartherThan then returns false, so the result is never used.
        drawDirection.x = drawDirection.x / (touchPoints.Count - 1);
        drawDirection.y = drawDirection.y / (touchPoints.Count - 1);
        if (!IsTouchesFartherThan())
        {
            return;
        }
        DetermineDirection(drawDirection);
    }

    /// <summary>
    /// 0.707 is about cos 45°, so only an averaged direction within roughly 45° of straight down or
    /// up dispatches, and sideways swipes dispatch nothing. Input y grows upward, so negative y
    /// means down. Example: (0,0), (0,-100), (10,-200) average to about (0.05, -1.00), which gives
    /// InputSwipeDown.
    /// </summary>
    private void DetermineDirection(Vector2 drawDirection)
    {
        //绘制轨迹为向下
        if (drawDirection.x >= -0.707f && drawDirection.x <= 0.707f && drawDirection.y <= -0.707f)
        {
            Global.g_eventDispatcher.DispatchEvent(EEventID.InputSwipeDown);
        }
        //绘制轨迹为向上
        else if (drawDirection.x >= -0.707f && drawDirection.x <= 0.707f && drawDirection.y >= 0.707f)
        {
            Global.g_eventDispatcher.DispatchEvent(EEventID.InputSwipeUp);
        }
    }

    public void Reset()
    {
        touchPoints.Clear();
    }

    public void AddTouch(Vector2 newTouchPos)
    {
        if (!touchPoints.Contains(newTouchPos))
        {
            touchPoints.Add(newTouchPos);
        }
    }

    /// <summary>
    /// 当前玩家滑动的首尾两点距离不小于MiniDistance时，返回true
    /// </summary>
    public bool IsTouchesFartherThan()
    {
        int pointCount = touchPoints.Count;
        if (pointCount <= 1)
        {
            return false;
        }

        if (Vector2.Distance(touchPoints[0], touchPoints[pointCount - 1]) < MiniDistance)
        {
            return false;
        }
        return true;
    }
}
