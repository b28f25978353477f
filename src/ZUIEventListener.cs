/*
 * Lets code attach pointer callbacks to any GameObject. Each ZUIEventType maps by name to a
 * listener component (Click → ZUIClickListener). The static helpers find that component by
 * reflection and, when setting, adding, removing or clearing callbacks, add it if absent. Every
 * listener holds one multicast delegate, and its EventSystem handler calls sendEvent to invoke it.
 * Kill and Alive disable, destroy or re-enable those components without touching the delegate.
 */
using System;
using UnityEngine.EventSystems;
using UnityEngine;

public enum ZUIEventType
{
	Click,
	Down,
	Up,
	Exit,
	Enter,
	BeginDrag,
	Drag,
	EndDrag,
	Drop,
	DoubleClick
}

public class ZUIEventListener : MonoBehaviour
{
	/// <summary>
	/// One multicast delegate per listener component; null when nothing is subscribed.
	/// </summary>
	protected System.Action<GameObject, PointerEventData> callBack;
	void Start()
	{
	}
	/// <summary>
	/// 覆盖事件
	/// </summary>
	/// <param name="cb"></param>
	internal void overWriteCallBack(System.Action<GameObject, PointerEventData> cb)
	{
		this.callBack = cb;
	}

	internal void addCallBack(System.Action<GameObject, PointerEventData> cb)
	{
		// Adding the same callback twice makes it run twice, and each removal takes away one
		// occurrence.
		this.callBack += cb;
	}

	internal void removeCallBack(System.Action<GameObject, PointerEventData> cb)
	{
		this.callBack -= cb;
	}

	internal void clearCallBack()
	{
		this.callBack = null;
	}
	static ZUIEventListener getObjListener(GameObject obj, string evtType)
	{
		if (obj == null)
			return null;
		// Builds the class name from the enum name, e.g. BeginDrag → ZUIBeginDragListener, looked
		// up without a namespace to match the global-namespace listener classes.
		string eventTypeStr = "ZUI" + evtType + "Listener";
		System.Type t = System.Type.GetType(eventTypeStr);
		var t1=obj.GetComponent(t);
		// Adds the component when missing, so RemoveCallBack and ClearCallBack also leave a
		// listener on the object.
		if (t1 == null)
			t1 = obj.AddComponent(t);
		ZUIEventListener cb = t1 as ZUIEventListener;
		return cb;
	}
	/// <summary>
	/// 覆盖普通回调
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="callback"></param>
	/// <param name="eventType"></param>
	public static void OverWriteCallBack(GameObject obj, System.Action<GameObject, PointerEventData> callback, ZUIEventType eventType)
	{
		ZUIEventListener cb = getObjListener(obj, eventType.ToString());
		if (cb != null)
		{
			// Overwrite and add re-enable a listener disabled by KillEventListener; remove and
			// clear leave enabled as it is.
			cb.enabled = true;
			cb.overWriteCallBack(callback);
		}
	}
	/// <summary>
	/// 添加普通回调
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="callback"></param>
	/// <param name="eventType"></param>
	public static void AddCallback(GameObject obj, System.Action<GameObject, PointerEventData> callback, ZUIEventType eventType)
	{
		ZUIEventListener cb = getObjListener(obj, eventType.ToString());
		if (cb != null)
		{
			cb.enabled = true;
			cb.addCallBack(callback);
		}
	}
	/// <summary>
	/// 移除普通回调
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="callback"></param>
	/// <param name="eventType"></param>
	public static void RemoveCallBack(GameObject obj, System.Action<GameObject, PointerEventData> callback, ZUIEventType eventType)
	{
		ZUIEventListener cb = getObjListener(obj, eventType.ToString());
		if (cb != null)
		{
			cb.removeCallBack(callback);
		}
	}
	public static void ClearCallBack(GameObject obj, ZUIEventType eventType)
	{
		ZUIEventListener cb = getObjListener(obj, eventType.ToString());
		if (cb != null)
		{
			cb.clearCallBack();
		}
	}
	public static void ClearAll(GameObject obj)
	{
		// Clears all ten event types, which adds any of the ten listener components the object
		// lacks.
		foreach (ZUIEventType evt in Enum.GetValues(typeof(ZUIEventType)))
		{
			ClearCallBack(obj, evt);
		}
	}
	/// <summary>
	/// 使对应的EventListener失效
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="eventType"></param>
	public static void KillEventListener(GameObject obj, ZUIEventType eventType,bool destroy=false)
	{
		if(obj==null)
		{
			return;
		}
		string eventTypeStr = "ZUI" + eventType.ToString() + "Listener";
		System.Type t = System.Type.GetType(eventTypeStr);
		// Uses GetComponent only, so killing never adds a listener; a disabled listener keeps its
		// delegate for AliveEventListener to resume.
		var cb = obj.GetComponent(t) as ZUIEventListener;
		if (cb != null)
		{
			// Destroy removes the component together with its delegate, so a later AddCallback
			// starts with no callbacks.
			if(destroy)
			Destroy(cb);
			else{
				cb.enabled=false;
			}
		}
	}

	/// <summary>
	/// 唤醒对应的EventListener
	/// </summary>
	/// <param name="obj">Object.</param>
	/// <param name="eventType">Event type.</param>
	public static void AliveEventListener(GameObject obj, ZUIEventType eventType){
		if(obj==null)
		{
			return;
		}
		string eventTypeStr = "ZUI" + eventType.ToString() + "Listener";
		System.Type t = System.Type.GetType(eventTypeStr);
		var cb = obj.GetComponent(t) as ZUIEventListener;
		if (cb != null)
		{
			cb.enabled=true;
		}
	}
	/// <summary>
	/// Alives the all event listeners.
	/// </summary>
	/// <param name="obj">Object.</param>
	public static void AliveAllEventListeners(GameObject obj){
		foreach (ZUIEventType evt in Enum.GetValues(typeof(ZUIEventType)))
		{
			AliveEventListener(obj,evt);
		}
	}
	/// <summary>
	/// Kills all event listeners.
	/// </summary>
	/// <param name="obj">Object.</param>
	public static void KillAllEventListeners(GameObject obj,bool destroy =false)
	{
		foreach (ZUIEventType evt in Enum.GetValues(typeof(ZUIEventType)))
		{
			KillEventListener(obj,evt,destroy);
		}
	}
	/// <summary>
	/// 发送回调事件
	/// </summary>
	/// <param name="evtData"></param>
	protected void sendEvent(PointerEventData evtData)
	{
		// Passes the listener's own GameObject, so one callback can serve several objects and tell
		// them apart.
		if (callBack != null)
		{
			callBack(gameObject, evtData);
		}
	}
}
