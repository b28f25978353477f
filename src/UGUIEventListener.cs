using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One listener per GameObject that hands uGUI pointer events to plain delegates, each called with
/// this GameObject. parameter carries a value of the caller's choice (a role id, a list index) for
/// the handler to read back through Get.
/// </summary>
public class UGUIEventListener : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler, IBeginDragHandler, IEndDragHandler
{
    public Action<GameObject> onClick;
    /// <summary>
    /// true when the pointer enters, false when it leaves.
    /// </summary>
    public Action<GameObject, bool> onHover;
    public Action<GameObject, PointerEventData> onBeginDrag;
    public Action<GameObject, PointerEventData> onEndDrag;
    public object parameter;

    /// <summary>
    /// The listener on go, added on first use.
    /// </summary>
    public static UGUIEventListener Get(GameObject go)
    {
        UGUIEventListener listener = go.GetComponent<UGUIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UGUIEventListener>();
        }
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (onHover != null)
        {
            onHover(gameObject, true);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (onHover != null)
        {
            onHover(gameObject, false);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (onBeginDrag != null)
        {
            onBeginDrag(gameObject, eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag != null)
        {
            onEndDrag(gameObject, eventData);
        }
    }
}
