// Stands in for EasyTouch Controls' ETCJoystick: the on-screen stick's state and events; touches come from whoever drives it.
using System;
using UnityEngine;
using UnityEngine.Events;

public class ETCJoystick : MonoBehaviour
{
	[Serializable] public class OnMoveHandler : UnityEvent<Vector2> { }
	[Serializable] public class OnMoveStartHandler : UnityEvent { }
	[Serializable] public class OnMoveEndHandler : UnityEvent { }
	[Serializable] public class OnTouchStartHandler : UnityEvent { }
	[Serializable] public class OnTouchUpHandler : UnityEvent { }

	public bool visible = true;
	public bool isOnDrag;
	public RectTransform thumb;

	public OnMoveHandler onMove = new OnMoveHandler();
	public OnMoveStartHandler onMoveStart = new OnMoveStartHandler();
	public OnMoveEndHandler onMoveEnd = new OnMoveEndHandler();
	public OnTouchStartHandler onTouchStart = new OnTouchStartHandler();
	public OnTouchUpHandler onTouchUp = new OnTouchUpHandler();

	// Releases the stick: the thumb goes back to the centre, a drag in progress ends with onMoveEnd, and a
	// real release (not a reset by code) also raises onTouchUp.
	public void OnUp(bool real)
	{
		bool wasDragging = isOnDrag;
		isOnDrag = false;
		if (thumb != null) thumb.anchoredPosition = Vector2.zero;
		if (wasDragging) onMoveEnd.Invoke();
		if (real) onTouchUp.Invoke();
	}
}
