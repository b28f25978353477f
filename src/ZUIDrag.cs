/*
 * Lets a UI element be dragged as a floating object on its canvas. OnBeginDrag takes that object
 * from GetDragingObjFunc or clones this game object. It moves the object under the canvas as the
 * last sibling with raycast blocking off, then calls the begin callbacks. OnDrag keeps the object
 * under the pointer, and OnEndDrag destroys it and calls the end callbacks. Disabling, destroying
 * and pausing the application also discard the floating object.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

[DisallowMultipleComponent]
public class ZUIDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public delegate GameObject GetDragObjDelegate();
    /// <summary>
    /// The supplier is asked only when no dragged object exists yet.
    /// </summary>
    public GetDragObjDelegate GetDragingObjFunc = null;
    public GameObject DraggingObj{ get; private set;}
    private RectTransform draggingOnPlane = null;
    [HideInInspector]
    public object CustomData=null;//关联的数据

    private Action actBeginDrag;
    private Action actEndDrag;

    // Use this for initialization
    void Start() {
	
	}

    public void SetBeginDragCallBack(Action callback)
    {
        this.actBeginDrag = callback;
    }

    public void AddBeginDragCallBack(Action callback)
    {
        this.actBeginDrag = (Action)System.Delegate.Combine(this.actBeginDrag, callback);
    }

    public void SetEndDragCallBack(Action callback)
    {
        this.actEndDrag = callback;
    }

    public void AddEndDragCallBack(Action callback)
    {
        this.actEndDrag = (Action)System.Delegate.Combine(this.actEndDrag, callback);
    }
    public void OnBeginDrag(PointerEventData eventData)
    {

        if (!enabled)
        {
            return;
        }
        var canvas = GetComponentInParent<Canvas>();
        if (canvas == null)
        {
            return;
        }
        if (GetDragingObjFunc != null && DraggingObj == null)
            DraggingObj = GetDragingObjFunc();
        if (DraggingObj == null)
        {
                // We have clicked something that can be dragged.
                // What we want to do is create an icon for this.
            DraggingObj = Instantiate(gameObject);
            DraggingObj.name ="_drag_obj_" + gameObject.name;
        }
        DraggingObj.transform.SetParent(canvas.transform, false);
        DraggingObj.transform.SetAsLastSibling();
        // With raycast blocking off, pointer events pass through the floating object to what lies
        // beneath, so targets such as ZUIDrop receive enter and drop events.
        var group = DraggingObj.AddComponent<CanvasGroup>();
        group.blocksRaycasts = false;
        draggingOnPlane = canvas.transform as RectTransform;
        if (actBeginDrag != null)
            actBeginDrag();
        setObjPosition(eventData);

    }

    public void OnDrag(PointerEventData data)
    {
        if (!enabled)
        {
            return;
        }
        if (DraggingObj != null) 
            setObjPosition(data);
    }

    private void setObjPosition(PointerEventData data)
    {
        if (!enabled)
        {
            return;
        }
        // The plane follows the element under the pointer when there is one, and otherwise keeps
        // the previous plane, starting with the canvas. The object is moved to where the screen
        // point meets that plane and takes the plane's rotation.
        var rt = data.pointerEnter ? data.pointerEnter.transform as RectTransform : null;
        if (rt != null)
        {
            draggingOnPlane = rt;
        }

        RectTransform dragObj = DraggingObj.GetComponent<RectTransform>();
        Vector3 globalMousePos;
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(draggingOnPlane, data.position, data.pressEventCamera, out globalMousePos))
        {
            dragObj.position = globalMousePos;
            dragObj.rotation = draggingOnPlane.rotation;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!enabled)
        {
            return;
        }
        // DraggingObj stays assigned here. Once destroyed, Unity's null comparison treats it as
        // null, so the next drag gets a fresh object.
        Destroy(DraggingObj);
        if (actEndDrag != null)
            actEndDrag();
    }
    void OnDestroy()
    {
        if (DraggingObj != null)
            Destroy(DraggingObj);
        draggingOnPlane = null;
        DraggingObj = null;
        actBeginDrag = null;
        actEndDrag = null;
    }

    //IDragHandler Unity4.6.6 出现编辑器假死
    void OnDisable()
    {
        if (DraggingObj != null)
            Destroy(DraggingObj);
        draggingOnPlane = null;
        DraggingObj = null;
    }

    /// <summary>
    /// Unlike OnDisable, this also calls the end callbacks.
    /// </summary>
    void OnApplicationPause(bool paused)//不在调用IEndDragHandler.OnEndDrag 这里补充调用
    {
        if (paused)
        {
            if (DraggingObj != null)
                Destroy(DraggingObj);
            draggingOnPlane = null;
            DraggingObj = null;
            if (actEndDrag != null)
                actEndDrag();
        }
    }
}
