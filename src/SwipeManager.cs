/*
 * Turns raw touch or left-mouse input into swipe events, at most one per press. Each frame, Update
 * passes the singleton guard, the Enable flag and the UI check, then feeds positions into a shared
 * TouchRecorder. CheckAction then asks the recorder for a direction once the press has moved far
 * enough, or on release if it never did. After a release the recorder is cleared, so the next
 * press starts a fresh path. Callers reach it through GetInstance, which creates a host GameObject
 * on first use.
 */
using UnityEngine;
using UnityEngine.UI;
using Tower;

/// <summary>
/// 玩家触控管理器.
/// </summary>
public class SwipeManager : MonoBehaviour
{
    /// <summary>
    /// When false, Update returns before recording or evaluating anything, so presses made while
    /// disabled leave no points behind.
    /// </summary>
    public bool Enable { get;set; }                      // 控制管理器是否打开，如在界面上时就会关闭
    /// <summary>
    /// Start copies this into the recorder, overriding the recorder's own default; it is the
    /// first-to-last distance in pixels that a path needs before it counts.
    /// </summary>
    private int miniDistance = 60;           // 有效滑动最短距离
    private float maxTime = 3.0f;            // 有效滑动最长时间

    private Rect touchRect = new Rect();    // 触控区域
    private float rectPerWid = 1.0f;         // 触控区域百分比

    private bool inTime;                    // 当前是否在有效滑动时间内
    private long timerId;                   // 有效滑动定时器
    private TouchRecorder touchRecorder = new TouchRecorder();
    private Vector2 activeMousepos = Vector2.zero;

    private static SwipeManager instance = null;

    private Vector2 mouseDownPos;           // 鼠标按下的屏幕位置
    /// <summary>
    /// Evaluated once, when the component is created: on a 1920x1080 screen it is 1080 * 0.2 = 216
    /// pixels. Later resolution changes do not update it.
    /// </summary>
    private float miniResponeDistance = Mathf.Min(Screen.width, Screen.height) * 0.2f;  //触发滑动动作的最短距离
    private bool actionDispathced = false;  // 每一次按下到抬起的过程中只触发一次滑动动作的标记位

    public void Start()
    {
        Enable = true;
        touchRecorder.MiniDistance = miniDistance;

        // With rectPerWid at 1.0 the offset is (1 - 1) / 2 = 0, so the rect spans the whole
        // screen; at 0.8 it would start 10% in from each edge.
        float width = (1.0f - rectPerWid) / 2.0f;

        touchRect.x = Screen.width * width;
        touchRect.y = Screen.height * width;
        touchRect.width = Screen.width * rectPerWid;
        touchRect.height = Screen.height * rectPerWid;
    }

    // 一次滑动的有效时间到了
    private void OnTimerDelay()
    {
        // Runs as the delayed call that CheckTimeOut schedules maxTime seconds after a mouse press
        // or release.
        inTime = false;
    }

    /// <summary>
    /// 检测玩家滑动及相关逻辑.
    /// </summary>
    public void Update()
    {
        // Awake assigns instance to every SwipeManager as it wakes, so only the most recent one
        // runs and any others log this error every frame.
        if (instance != this)
        {
            Debug.LogError("there are more than one InputManager in the scene, and it should be no more than one.");
            return;
        }

        if (!Enable)
        {
            return;
        }

        // Presses that CPlayerInput reports as on UI skip CheckAction too, so they can neither
        // start nor finish a swipe.
        if (CPlayerInput.GetInstance().GetIsMouseDownOnUI())
            return;
        // Every active touch adds to the same recorder, so several fingers mix their points into
        // one path, while CheckAction only watches touch 0.
        for (int i = 0; i < Input.touchCount; i++)
        {
            activeMousepos = new Vector2(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y);
            // 当手指滑动时
            if (Input.GetTouch(i).phase == TouchPhase.Moved || Input.GetTouch(i).phase == TouchPhase.Began)
            {
                touchRecorder.TouchMoved = true;
                touchRecorder.AddTouch(activeMousepos);

                if (Input.GetTouch(i).phase == TouchPhase.Began)
                    touchRecorder.TouchMoved = false;
            }
            // 当手指离开屏幕时
            else if (Input.GetTouch(i).phase == TouchPhase.Ended)
            {
                touchRecorder.AddTouch(activeMousepos);
            }
        }

        // The mouse is read only when there are no touches, so touch and mouse points never enter
        // the recorder in the same frame.
        if (Input.touchCount == 0)
        {
            if (Input.GetMouseButton(0) || Input.GetMouseButtonDown(0))
            {
                activeMousepos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                touchRecorder.AddTouch(activeMousepos);
            }
            else if (Input.GetMouseButtonUp(0))
            {
                touchRecorder.TouchMoved = true;
                activeMousepos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                touchRecorder.AddTouch(activeMousepos);
            }

        }
        CheckAction();
    }

    /// <summary>
    /// 检查时间是否超时
    /// </summary>
    private void CheckTimeOut()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            // 开始点击时，判断是否在有效时间内，如果不在，则开始计时
            if (Input.GetTouch(i).phase == TouchPhase.Began && !inTime)
            {
                inTime = true;

                CoroutineManager.Singleton.stopCoroutine(timerId);
            }

            // 手指离开屏幕后，将计时中断
            if (Input.GetTouch(i).phase == TouchPhase.Ended)
            {
                inTime = false;

                CoroutineManager.Singleton.stopCoroutine(timerId);
            }
        }

        if (Input.touchCount == 0)
        {
            if (Input.GetMouseButtonDown(0) && !inTime)
            {
                inTime = true;

                // The handle is kept in timerId so OnDestroy and later presses can cancel the
                // pending callback.
                timerId = CoroutineManager.Singleton.delayedCall(maxTime, OnTimerDelay);
            }

            if (Input.GetMouseButtonUp(0))
            {
                inTime = false;

                timerId = CoroutineManager.Singleton.delayedCall(maxTime, OnTimerDelay);
            }
        }
    }

    /// <summary>
    /// 检查触发动作条件
    /// </summary>
    void CheckAction()
    {
        if (Input.touchCount > 0)
        {
            // Began re-arms the one-shot flag and stores the anchor that the Moved branch measures
            // from.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                actionDispathced = false;
                mouseDownPos = Input.GetTouch(0).position;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 acDistance = Input.GetTouch(0).position;
                // Fires the first frame the finger is more than miniResponeDistance from where it
                // went down, and then not again for this press; further movement only adds points.
                if (Vector2.Distance(mouseDownPos, acDistance) > miniResponeDistance && !actionDispathced)
                {
                    actionDispathced = true;
                    touchRecorder.CheckAndCalculateDeriction();
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // A press that never passed miniResponeDistance is still evaluated on release,
                // where the recorder's smaller MiniDistance of 60 decides. The recorder is then
                // cleared whether or not anything fired.
                if (!actionDispathced)
                {
                    actionDispathced = true;
                    touchRecorder.CheckAndCalculateDeriction();
                }
                touchRecorder.Reset();
            }
        }
        else
        {
            // Same flow for the left mouse button, with a held button standing in for a moving
            // touch.
            if (Input.GetMouseButtonDown(0))
            {
                actionDispathced = false;
                mouseDownPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            }
            else if (Input.GetMouseButton(0))
            {
                Vector2 acDistance = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                if (Vector2.Distance(mouseDownPos, acDistance) > miniResponeDistance && !actionDispathced)
                {
                    actionDispathced = true;
                    touchRecorder.CheckAndCalculateDeriction();
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (!actionDispathced)
                {
                    actionDispathced = true;
                    touchRecorder.CheckAndCalculateDeriction();
                }
                touchRecorder.Reset();
            }
        }
    }

    /// <summary>
    /// Gets the instance; if there is none, creates one.
    /// </summary>
    /// <returns>The instance.</returns>
    public static SwipeManager GetInstance()
    {
        if (instance == null)
        {
            CreateInstanceBeforeUse();
        }
        return instance;
    }

    /// <summary>
    /// Creates the SwipeManager instance if there is none yet. If there is, it won't do anything.
    /// </summary>
    public static void CreateInstanceBeforeUse()
    {

        if (instance == null)
        {
            // AddComponent runs Awake at once on this new active object, which also sets instance.
            GameObject audioManagerContainer = new GameObject("[SwipeManager]");
            instance = audioManagerContainer.AddComponent<SwipeManager>();
        }
    }

    /// <summary>
    /// Execute when we destroy.
    /// </summary>
    public void OnDestroy()
    {
        CoroutineManager.Singleton.stopCoroutine(timerId);

        // Clears instance whichever SwipeManager is destroyed, so the next GetInstance call builds
        // a new one.
        instance = null;
    }

    /// <summary>
    /// Execute when we awake.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

}
