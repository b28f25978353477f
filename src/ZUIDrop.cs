/*
 * Reports ZUIDrag drags that enter, leave or are dropped on this element, through callbacks that
 * can be replaced or combined. Each pointer event finds the ZUIDrag behind the event's pointerDrag
 * object. The matching callback fires only when that drag has a live floating object, so plain
 * hovering without a drag is ignored.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

[DisallowMultipleComponent]
public class ZUIDrop : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{

    private Action<ZUIDrag> onDrop;
    private Action<ZUIDrag> onDragEnter;
    private Action<ZUIDrag> onDragExit;

    // Use this for initialization
    void Start() {
	
	}

    public void SetOnDropCallBack(Action<ZUIDrag> callback)
    {
        this.onDrop = callback;
    }

    public void AddOnDropCallBack(Action<ZUIDrag> callback)
    {
        this.onDrop = (Action<ZUIDrag>)System.Delegate.Combine(this.onDrop, callback);
    }

    public void SetOnDragEnterCallBack(Action<ZUIDrag> callback)
    {
        this.onDragEnter = callback;
    }

    public void AddOnDragEnterCallBack(Action<ZUIDrag> callback)
    {
        this.onDragEnter = (Action<ZUIDrag>)System.Delegate.Combine(this.onDragEnter, callback);
    }

    public void SetOnDragExitCallBack(Action<ZUIDrag> callback)
    {
        this.onDragExit = callback;
    }

    public void AddOnDragExitCallBack(Action<ZUIDrag> callback)
    {
        this.onDragExit = (Action<ZUIDrag>)System.Delegate.Combine(this.onDragExit, callback);
    }

    public void OnDrop(PointerEventData data)
    {
        if (onDrop != null)
        {
            var drag = getDrag(data);
            if (drag !=null)
                onDrop(drag);
        }
    }

    public void OnPointerEnter(PointerEventData data)
    {
        if (onDragEnter != null)
        {
            var drag = getDrag(data);
            if (drag != null)
                onDragEnter(drag);
        }
    }

    public void OnPointerExit(PointerEventData data)
    {
        if (onDragExit != null)
        {
            var drag = getDrag(data);
            if (drag != null)
                onDragExit(drag);
        }
    }

    private ZUIDrag getDrag(PointerEventData data)
    {
        GameObject pd = data.pointerDrag;
        if (pd == null)
            return null;
        ZUIDrag t = pd.GetComponent<ZUIDrag>();
        // When the dragged object has no ZUIDrag, the search moves to its parent and then the
        // parent's descendants, which reaches sibling objects.
        if (t == null && pd.transform.parent != null)
            t = pd.transform.parent.GetComponentInChildren<ZUIDrag>();
        if (t == null)
            return null;
        // A ZUIDrag whose floating object was never made or was destroyed is ignored, because
        // Unity's null comparison treats destroyed objects as null.
        if (t.DraggingObj == null)
            return null;
        return t;
    }
}
