/*
 * Lets one drag gesture scroll several lists at once by passing drag events to every ZUIList found
 * under the pointer when the drag begins. OnBeginDrag raycasts at the mouse position and stores
 * the lists it hits. OnDrag turns the mouse movement since the previous frame into an offset along
 * each list's own direction. OnEndDrag resets the stored position. Each handler first raises its
 * matching optional callback with this GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class MulitListDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IInitializePotentialDragHandler, IDropHandler
{

    /// <summary>
    /// Optional callbacks, each raised at the start of its matching handler and passed this
    /// GameObject; null means none is raised.
    /// </summary>
    public VoidDelegate onBeginDrag;
    public VoidDelegate onDrag;
    public VoidDelegate onDrop;
    public VoidDelegate onEndDrag;
    public VoidDelegate onInitializePotentialDrag;

    /// <summary>
    /// Multiplier applied to mouse movement in pixels before it is added to a list's offset.
    /// </summary>
    public float m_SpeedFactor = 1;
    /// <summary>
    /// Filled by the raycast in OnBeginDrag; OnDrag moves only these lists until the next drag
    /// begins.
    /// </summary>
    private List<ZUIList> m_ListViews = new List<ZUIList>();
    /// <summary>
    /// float.MaxValue means no drag is in progress; OnBeginDrag replaces it with the real start
    /// position.
    /// </summary>
    private Vector2 m_LastMousePosition = new Vector2(float.MaxValue, float.MaxValue);

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (onBeginDrag != null)
        {
            onBeginDrag(this.gameObject);
        }
        m_ListViews.Clear();

        // The raycast uses Input.mousePosition rather than eventData.position, and it keeps every
        // hit that carries a ZUIList, not just the topmost one.
        PointerEventData pointer = new PointerEventData(EventSystem.current);
        pointer.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(pointer, results);

        foreach (RaycastResult r in results)
        {
            ZUIList list = r.gameObject.GetComponent<ZUIList>();
            if (list != null)
            {
                m_ListViews.Add(list);
            }
        }
        m_LastMousePosition = pointer.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
        {
            onDrag(this.gameObject);
        }
        // Measured from the previous drag position and scaled by m_SpeedFactor. The horizontal sign
        // is inverted, so dragging right 30 px with a factor of 2 gives -60.
        float offsetH = -(Input.mousePosition.x - m_LastMousePosition.x) * m_SpeedFactor;
        float offsetV = (Input.mousePosition.y - m_LastMousePosition.y) * m_SpeedFactor;
        foreach (ZUIList list in m_ListViews)
        {
            float curoffset = list.GetCurrentOffset();
            // Horizontal lists take offsetH; every other list takes the uninverted vertical
            // difference.
            float offset = list.deriction == ZUIList.Deriction.Horizontal ? offsetH : offsetV;
            list.GotoOffset(curoffset + offset);
        }
        // Storing the position here means the next OnDrag moves the lists only by new movement,
        // not again from the drag start.
        m_LastMousePosition = Input.mousePosition;
    }

    public void OnDrop(PointerEventData eventData)
    {
        if (onDrop != null)
        {
            onDrop(this.gameObject);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag != null)
        {
            onEndDrag(this.gameObject);
        }
        m_LastMousePosition = new Vector2(float.MaxValue, float.MaxValue);
    }

    public void OnInitializePotentialDrag(PointerEventData eventData)
    {
        if (onInitializePotentialDrag != null)
        {
            onInitializePotentialDrag(this.gameObject);
        }
    }

    /// <summary>
    /// 拖拽事件的回调.
    /// </summary>
    public delegate void VoidDelegate(GameObject go);
}
