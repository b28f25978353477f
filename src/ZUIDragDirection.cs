/*
 * Decides whether a press on an element inside a ScrollRect drags the element or scrolls the list.
 * Unless both Vertical and Horizontal are set, Update records where and when a press starts on
 * this element. After detectDeltaTime seconds it checks the pointer's direction. Movement mostly
 * along an allowed axis enables the required ZUIDrag and starts its drag; otherwise drag events
 * keep going to the ScrollRect. Releasing every pointer disables ZUIDrag again.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(ZUIDrag))]
[DisallowMultipleComponent]
public class ZUIDragDirection : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public bool Vertical = true;
    public bool Horizontal = true;
    public ScrollRect Scroll = null;//如果分离成ilist 在代码里面手动设置

    private Vector3 orgPos = Vector2.zero;
    private long orgTime = 0;
    private ZUIDrag drag = null;
    public float detectDeltaTime = 0.15f;
    private PointerEventData mouseData = null;

    private bool isDown = false;
    /// <summary>
    /// This flag is static, so all instances share it: after any element starts a drag, no instance
    /// tracks a new press until the pointer is released.
    /// </summary>
    private static bool triggered = false; 

    // Use this for initialization
    void Awake() {
        drag = GetComponent<ZUIDrag>();
        if (Scroll == null)
            Scroll = GetComponentInParent<ScrollRect>();
    }

    void Start() {
	
	}

    void Update() {
        if (drag == null)
            return;
        if (Vertical && Horizontal)
            return;
        if (!Input.GetMouseButton(0) && Input.touchCount <= 0)
        {
            drag.enabled = false;
            triggered = false;
            isDown = false;
        }
        if (isDown && !triggered)
        {
            // Milliseconds come from system clock ticks, so the default 0.15 waits 150 ms.
            if (DateTime.Now.Ticks /TimeSpan.TicksPerMillisecond - orgTime >= detectDeltaTime * 1000)
            {
                Vector3 newPos = Vector3.zero;
                if (Input.GetMouseButton(0))
                {
                    newPos = Input.mousePosition;
                }else if (Input.touchCount > 0)
                {
                    newPos = Input.GetTouch(0).position;
                }

                // A normalized x component below 0.5 means the movement is within 30 degrees of
                // vertical. For example, a move of (1, 3) normalizes to about (0.32, 0.95) and
                // starts a Vertical drag. A pointer that has not moved gives a zero vector, which
                // passes either test.
                Vector3 dir = (newPos - orgPos).normalized;
                if (Mathf.Abs(dir.x) < 0.5f && Vertical)//竖直拖动
                    doDrag();
                if (Mathf.Abs(dir.y) < 0.5f && Horizontal)
                    doDrag();
                isDown = false;
            }
        }
        if (isDown || triggered)
            return;
        if (Input.GetMouseButtonDown(0))//按钮正确
        {
            orgTime = DateTime.Now.Ticks/TimeSpan.TicksPerMillisecond;
            orgPos = Input.mousePosition;
            isDown = true;
        }
        else if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                orgTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                orgPos = Input.GetTouch(0).position;
                isDown = true;
            }
        }
        if (isDown)
        {
            var cv = gameObject.GetComponentInParent<Canvas>();
            if (cv != null)
            {
                // A press outside this element's rectangle is dropped, so only presses that start
                // on the element are tracked.
                if (!RectTransformUtility.RectangleContainsScreenPoint(GetComponent<RectTransform>(), orgPos, cv.worldCamera))
                    isDown = false;
            }
        }
    }

    public void OnBeginDrag(PointerEventData eventData) {
        mouseData = eventData;
        if (Scroll != null)
            Scroll.OnBeginDrag(eventData);
    }
    public void OnDrag(PointerEventData eventData) {
        // While ZUIDrag is disabled its handlers return early, so the gesture scrolls the list
        // instead.
        if (!drag.enabled) {
            if (Scroll != null) Scroll.OnDrag(eventData);
        }
    }
    public void OnEndDrag(PointerEventData eventData) {
        if (!drag.enabled)
        {
            if (Scroll != null) Scroll.OnEndDrag(eventData);
        }
    }

    /// <summary>
    /// Hands the gesture over midway: the ScrollRect's drag is ended and ZUIDrag's drag is begun
    /// with the saved begin-drag event. If no event was saved, ZUIDrag is only enabled.
    /// </summary>
    void doDrag() {
        triggered = true;
        if (drag != null) {
            drag.enabled = true;
            if (mouseData != null) {
                if (Scroll != null) Scroll.OnEndDrag(mouseData);
                drag.OnBeginDrag (mouseData);
            }
        }
    }
}
