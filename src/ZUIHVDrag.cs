/*
 * Lets a one-axis inner ScrollRect sit inside an outer ScrollRect. About detectDeltaTime after a
 * press, Update compares the pointer's direction of travel with the inner axis, which Awake caches
 * from InnerScroll.horizontal. When the movement runs mostly across that axis, Update disables
 * InnerScroll, and OnDrag and OnEndDrag then forward to OutterScroll. Releasing every pointer
 * re-enables both scroll rects and clears the state.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

public class ZUIHVDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

    /// <summary>
    /// In seconds; it is compared after multiplying by 1000.
    /// </summary>
    public float detectDeltaTime = 0.05f;
    Vector3 orgPos = Vector2.zero;
    /// <summary>
    /// Press time in milliseconds: Ticks / 10000, since one tick is 100 ns.
    /// </summary>
    long orgTime;

    bool isDown;
    bool enableOutter;
    /// <summary>
    /// Cached once in Awake; later changes to InnerScroll.horizontal are not seen.
    /// </summary>
    bool innerIsHor;
    bool selected;
    public ScrollRect OutterScroll;
    public ScrollRect InnerScroll;

    void Awake()
    {
        if (InnerScroll == null)
        {
            InnerScroll = GetComponent<ScrollRect>();
        }

        if (InnerScroll != null)
        {
            innerIsHor = InnerScroll.horizontal;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (InnerScroll == null || OutterScroll == null)
        {
            return;
        }

        // With no mouse button held and no touch, the gesture is over and both scroll rects are
        // enabled again.
        if (!(Input.GetMouseButton(0) || Input.touchCount > 0))
        {
            isDown = false;
            selected = false;
            enableOutter = false;
            InnerScroll.enabled = true;
            OutterScroll.enabled = true;
        }

        // Once a direction is locked in, it holds until release.
        if (selected) return;

        if (isDown)
        {
            // Example: detectDeltaTime 0.05 waits 50 ms after the press or the last re-sample.
            if ((DateTime.Now.Ticks / 10000 - orgTime >= detectDeltaTime * 1000))
            {
                Vector3 pos = Vector3.zero;
                if (Input.GetMouseButton(0))
                {
                    pos = Input.mousePosition;
                }
                else if (Input.touchCount > 0)
                {
                    pos = Input.GetTouch(0).position;
                }

                // Measured from the press point. orgPos is not updated when the timer restarts.
                Vector3 dir = (pos - orgPos).normalized;
                if (innerIsHor)
                {
                    if (Mathf.Abs(dir.y) > Mathf.Abs(dir.x))
                    {
                        doOutterDrag();
                    }
                }
                else
                {
                    if (Mathf.Abs(dir.x) > Mathf.Abs(dir.y))
                    {
                        doOutterDrag();
                    }
                }

                // The decision locks when |dir.y - dir.x| reaches 1. Pure horizontal (1,0) gives 1
                // and down-right (0.6,-0.8) gives 1.4, so both lock. A diagonal (0.707,0.707) or
                // no movement gives 0, which restarts the timer instead.
                if (Mathf.Abs(dir.y - dir.x) >= 1)
                {
                    selected = true;
                }
                else
                {
                    orgTime = DateTime.Now.Ticks / 10000;
                    return;
                }
            }
        }

        if (isDown) return;
        if (Input.GetMouseButtonDown(0))
        {
            orgTime = DateTime.Now.Ticks / 10000;
            orgPos = Input.mousePosition;
            isDown = true;
        }
        else if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                orgTime = DateTime.Now.Ticks / 10000;
                orgPos = Input.GetTouch(0).position;
                isDown = true;
            }
        }
    }


    #region IBeginDragHandler Members

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Always forwarded, so the outer scroll has its drag start if it is handed the drag later.
        OutterScroll.OnBeginDrag(eventData);
    }
    #endregion
    #region IDragHandler Members

    public void OnDrag(PointerEventData eventData)
    {
        if (enableOutter)
        {
            OutterScroll.OnDrag(eventData);
        }
    }

    #endregion

    #region IEndDragHandler Members

    public void OnEndDrag(PointerEventData eventData)
    {
        if (enableOutter)
        {
            // Ends the drag on every IEndDragHandler on the outer scroll's object, not only the
            // ScrollRect.
            var components = OutterScroll.gameObject.GetComponents<IEndDragHandler>();
            if (components != null)
            {
                for (int i = 0; i < components.Length; i++)
                {
                    components[i].OnEndDrag(eventData);
                }
            }
        }
        else
        {
            // The outer scroll took the begin-drag, so it takes the end as well.
            OutterScroll.OnEndDrag(eventData);
        }
    }

    #endregion


    void doOutterDrag()
    {
        enableOutter = true;
        OutterScroll.enabled = true;
        // The inner scroll stays disabled until every pointer is released in Update.
        InnerScroll.enabled = false;
    }

}
