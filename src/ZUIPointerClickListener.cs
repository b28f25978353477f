/*
 * Concrete listeners, one per ZUIEventType, each forwarding its EventSystem pointer or drag
 * callback to sendEvent. Two add timing: the click listener drops clicks that come within a
 * cooldown of the last accepted one. The double-click listener fires only on the second of two
 * clicks close enough together.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;


public class ZUIClickListener : ZUIEventListener, IPointerClickHandler
{
	/// <summary>
	/// Starts at 0, so the first click is always far past any cooldown.
	/// </summary>
	private long lastClickTime = 0;
	public int ColdTime = -1;//-1使用默认冷却时间
	public static int GlobalCoolTime=300;
	public void OnPointerClick(PointerEventData eventData)
	{

		long t0 = this.lastClickTime;
		long t1 = DateTime.Now.Ticks;
		long dt = t1 - t0;
		if (dt < 0) dt = long.MaxValue; //系统时间回拨时视为已冷却

		int ctime = ColdTime;
		if (ctime < 0)
		{
			ctime = GlobalCoolTime;
			// DateTime ticks are 100 ns, so ms × 10000 compares in ticks: with 300 ms, a click 250
			// ms later has dt 2,500,000 < 3,000,000 and is dropped.
			if (dt < ctime * 10000)
			{
				Debug.LogWarning(string.Format("{0}.ZUIClickListener尚未冷却:{1}", this.name, dt));
				return;
			}
		}
		else
		{
			if (dt < ColdTime * 10000)
			{
				Debug.LogWarning(string.Format("{0}.ZUIClickListener尚未冷却:{1}", this.name, dt));
				return;
			}
		}
		// Set only on accepted clicks, so the cooldown counts from the last click that fired.
		this.lastClickTime = t1;
		sendEvent(eventData);
	}
}

public class ZUIDownListener : ZUIEventListener, IPointerDownHandler
{
	public void OnPointerDown(PointerEventData eventData)
	{
		sendEvent(eventData);
	}
}

public class ZUIUpListener : ZUIEventListener, IPointerUpHandler
{
	public void OnPointerUp(PointerEventData eventData)
	{
		sendEvent(eventData);
	}
}

public class ZUIEnterListener : ZUIEventListener, IPointerEnterHandler
{
	public void OnPointerEnter(PointerEventData eventData)
	{
		sendEvent(eventData);
	}
}

public class ZUIExitListener : ZUIEventListener, IPointerExitHandler
{
	public void OnPointerExit(PointerEventData eventData)
	{
		sendEvent(eventData);
	}
}

public class ZUIBeginDragListener : ZUIEventListener, IBeginDragHandler
{
	public void OnBeginDrag(PointerEventData eventData)
	{
		sendEvent(eventData);
	}
}

public class ZUIEndDragListener : ZUIEventListener, IEndDragHandler
{
	public void OnEndDrag(PointerEventData eventData)
	{
		sendEvent(eventData);
	}
}


public class ZUIDragListener : ZUIEventListener, IDragHandler
{
	public void OnDrag(PointerEventData eventData)
	{
		sendEvent(eventData);
	}
}

public class ZUIDropListener : ZUIEventListener, IDropHandler
{
	public void OnDrop(PointerEventData eventData)
	{
		sendEvent(eventData);
	}
}

public class ZUIDoubleClickListener : ZUIEventListener, IPointerClickHandler
{
	/// <summary>
	/// Milliseconds; -1 means no first click is pending.
	/// </summary>
	private long firstClickTime = -1;
	public int doubleClickTime = 1000;
	public void OnPointerClick(PointerEventData eventData)
	{
		long t = System.DateTime.Now.Ticks / 10000;
		// Clicks at 0 and 600 ms fire and reset; at 0 and 1200 ms the second becomes the new first
		// click; a gap of exactly doubleClickTime still fires.
		if (firstClickTime < 0 || (t - firstClickTime) > doubleClickTime)
		{
			firstClickTime = t;
		}
		else
		{
			firstClickTime = -1;
			sendEvent(eventData);
		}
	}
}
