/*
 * Moves ObjGoing each frame in the XY plane along a circle or an axis-aligned rectangle centred on
 * ObjCenter. One lap takes RoundTime seconds, in either direction. ObjGoingSymmetry, when set, is
 * kept at the point opposite ObjGoing through the centre. Go and Pause only flip the Going flag
 * that Update checks. The path state (the unit direction on the circle, the current side and the
 * distance along it on the rectangle) survives a pause, so motion resumes where it stopped. With
 * ExecuteInEditMode, Update also runs in the editor.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 围绕点拼圆形或矩形轨迹的运动
/// </summary>
[ExecuteInEditMode]
public class ZUIGoingAround : MonoBehaviour
{
    public enum EdgeFrame
    {
        Cirle,
        Rect
    }

    /// <summary>
    /// Clockwise motion steps these values down (Top, Right, Down, Left); counter-clockwise steps
    /// them up. Update wraps 0 to Right and 5 to Top.
    /// </summary>
    public enum RectSide
    {
        Top = 1,
        Left = 2,
        Down = 3,
        Right = 4
    }

    /// <summary>
    /// 运行轨迹形状: 圆形/矩形
    /// </summary>
    public EdgeFrame FrameType;
    /// <summary>
    /// 轨迹围绕的参考中心
    /// </summary>
    public Transform ObjCenter;
    /// <summary>
    /// 运动的物体
    /// </summary>
    public Transform ObjGoing;
    /// <summary>
    /// 运动物体的中心对称体
    /// </summary>
    public Transform ObjGoingSymmetry;

    /// <summary>
    /// 当前角度值(角速度)
    /// </summary>
    public float CurrentAngle = 0f;
    private float curRadian = 0f;
    /// <summary>
    /// 当前使用单位时间换算的边长单位(每帧处理)
    /// </summary>
    private float curWidthIntervalLen = 0f;
    /// <summary>
    /// Distance covered along the current left or right side; the field above does the same for the
    /// top and bottom sides.
    /// </summary>
    private float curHeightIntervaLen = 0f;

    /// <summary>
    /// Unit direction from the centre to the moving point on the circle. Start sets it to up, so
    /// the circle begins at the top.
    /// </summary>
    private Vector3 startCircleVec;
    /// <summary>
    /// 是否在运行中
    /// </summary>
    public bool Going { get; private set; }

    /// <summary>
    /// 半径
    /// </summary>
    [Header("Unity unit(Cirle)")]
    public float Radius = 1;
    [Header("Unity unit(Rect)")]
    public float width = 1;
    public float height = 1;
    /// <summary>
    /// 整个轨迹运动的时间
    /// </summary>
    [Header("Time of one round")]
    public float RoundTime = 1;
    /// <summary>
    /// 是否顺时针
    /// </summary>
    public bool Clockwise = true;
    /// <summary>
    /// 是否在Start的时候就开启运行
    /// </summary>
    public bool GoWhenStart = true;

    private RectSide curSide = RectSide.Top;
    void Awake()
    {
        if (ObjCenter == null)
        {
            // Without an assigned centre, the path circles this object's own transform.
            ObjCenter = this.transform;
        }
    }

    void Start()
    {
        Going = false;
        startCircleVec = Vector3.up;
        if (GoWhenStart)
        {
            Go();
        }
    }

    /// <summary>
    /// 手动 - 开启运行
    /// </summary>
    public void Go()
    {
        Going = true;
        // Calling Update at once places the object in the same frame that Go is called.
        Update();
    }

    /// <summary>
    /// 手动 - 暂停运行
    /// </summary>
    public void Pause()
    {
        Going = false;
    }


    void Update()
    {
        if (Going)
        {
            if (ObjGoing == null)
            {
                Debuger.Wrn("未添加围绕的显示对象", name);
                Going = false;
                return;
            }


            Vector3 center = this.ObjCenter.position;
            float X = 0;
            float Y = 0;

            if (this.FrameType == EdgeFrame.Cirle)
            {
                // newCircleVec is the current direction turned 90°; (y,-x) turns clockwise when y
                // points up. Slerp covers (4/RoundTime)*deltaTime of that quarter turn, which is
                // 360/RoundTime degrees per second. Example: RoundTime 2 and deltaTime 0.02 give t
                // = 0.04, or 3.6°. Vector3.Slerp clamps t to 1, so one frame never turns more than
                // 90°.
                Vector3 newCircleVec = Clockwise ? new Vector3(startCircleVec.y, -startCircleVec.x, startCircleVec.z) : new Vector3(-startCircleVec.y, startCircleVec.x, startCircleVec.z);
                Vector3 cur = Vector3.Slerp(startCircleVec, newCircleVec, (4 / RoundTime) * Time.deltaTime);
                startCircleVec = cur;
                X = cur.x * Radius;
                Y = cur.y * Radius;
            }
            else if (this.FrameType == EdgeFrame.Rect)
            {
                float halfWidth = width / 2;
                float halfHeight = height / 2;
                float borderRight = center.x + halfWidth;
                float borderLeft = center.x - halfWidth;
                float borderTop = center.y + halfHeight;
                float borderBottom = center.y - halfHeight;

                if (curSide == RectSide.Top || curSide == RectSide.Down)
                {
                    // Speed is the perimeter divided by RoundTime: width 2, height 1 and RoundTime
                    // 3 give 2 units per second. When a side's length is reached, the counter
                    // resets to 0 without carrying the excess, so each new side starts exactly at
                    // its corner.
                    curWidthIntervalLen += (2 * (width + height)) / RoundTime * Time.deltaTime;
                    if (curWidthIntervalLen >= width)
                    {
                        curWidthIntervalLen = 0;
                        if (Clockwise)
                        {
                            curSide = curSide - 1;
                        }
                        else
                        {
                            curSide = curSide + 1;

                        }
                    }
                }
                else
                {
                    curHeightIntervaLen += (2 * (width + height)) / RoundTime * Time.deltaTime;
                    if (curHeightIntervaLen >= height)
                    {
                        curHeightIntervaLen = 0;
                        if (Clockwise)
                        {
                            curSide = curSide - 1;
                        }
                        else
                        {
                            curSide = curSide + 1;
                        }
                    }
                }


                // Wraps the enum after stepping past either end.
                if (curSide > RectSide.Right)
                {
                    curSide = RectSide.Top;
                }
                else if (curSide < RectSide.Top)
                {
                    curSide = RectSide.Right;
                }

                if (curSide == RectSide.Top)
                {
                    // X and Y are offsets from the centre. On Top going clockwise, X runs from
                    // -halfWidth to +halfWidth; counter-clockwise it runs the other way.
                    Y = halfHeight;
                    X = Clockwise ? borderLeft + curWidthIntervalLen - center.x : borderRight - curWidthIntervalLen - center.x;
                }
                else if (curSide == RectSide.Down)
                {
                    Y = -halfHeight;
                    X = Clockwise ? borderRight - curWidthIntervalLen - center.x : borderLeft + curWidthIntervalLen - center.x;
                }
                else if (curSide == RectSide.Left)
                {
                    X = -halfWidth;
                    Y = Clockwise ? borderBottom + curHeightIntervaLen - center.y : borderTop - curHeightIntervaLen - center.y;
                }
                else if (curSide == RectSide.Right)
                {
                    X = halfWidth;
                    Y = Clockwise ? borderTop - curHeightIntervaLen - center.y : borderBottom + curHeightIntervaLen - center.y;
                }
            }

            Vector3 destPos = center + new Vector3(X, Y, 0);
            // Pins the result to the centre's Z.
            destPos.z = ObjCenter.position.z;
            ObjGoing.position = destPos;

            if (ObjGoingSymmetry)
            {
                // Point reflection 2C - P through the centre's XY; Z is copied from ObjGoing.
                Vector2 point = (Vector2)(2 * ObjCenter.position - ObjGoing.position);
                ObjGoingSymmetry.position = new Vector3(point.x, point.y, ObjGoing.position.z);
            }
        }
    }

    void OnDestroy()
    {
        ObjCenter = null;
        ObjGoing = null;
        ObjGoingSymmetry = null;
    }
}
