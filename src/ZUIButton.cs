/*
 * Replaces Button's click handling with a cooldown. A click within ColdTime or GlobalCoolTime
 * milliseconds of the last accepted click is logged, passed to the optional callback from
 * SetNotColdCallBack, and dropped. Any other click is recorded and forwarded to Button.
 */
using UnityEngine.UI;
using UnityEngine;
using System;
using UnityEngine.EventSystems;

[AddComponentMenu("ZUI/OverSystem/ZUIButton", 1)]
public class ZUIButton : Button
{
    private long lastClickTime;
    //冷却时间(毫秒)
    public int ColdTime = 100;  //待淘汰
    /// <summary>
    /// 全局冷却时间
    /// </summary>
    public static int GlobalCoolTime = 300;

    private Action coldCB; //无法点击时候的自定义回调

    public override void OnPointerClick(PointerEventData eventData)
    {
        long lastClickAt = lastClickTime;   //上次点击时间
        long time = DateTime.Now.Ticks;     //本次点击时间      
        long delta = time - lastClickAt;    //本次点击和上次点击的时间间隔
        if (delta < 0) delta = long.MaxValue; //系统时间回拨时视为已冷却

        //1000*10000为1秒
        if (delta < this.ColdTime * 10000)
        {
            Debug.LogWarning(string.Format("{0}.ZUIButton尚未冷却:{1}",name,delta));
            if (coldCB != null)
            {
                coldCB();
            }
            return;
        }
        // Both limits apply, so the longer one wins: with the defaults, a click 200 ms after the
        // last accepted one is 2,000,000 ticks, which passes the 1,000,000-tick ColdTime check but
        // fails the 3,000,000-tick global one.
        if(delta < GlobalCoolTime * 10000)
        {
            Debug.LogWarning(string.Format("{0}.ZUIButton尚未全局冷却:{1}", name, delta));
            if (coldCB != null)
            {
                coldCB();
            }
            return;
        }
        // Only accepted clicks move lastClickTime, so rejected clicks do not extend the wait; the
        // initial 0 lets the first click through.
        lastClickTime = time;
        base.OnPointerClick(eventData);
    }

    /// <summary>
    /// 返回距上次点击经过的毫秒数
    /// </summary>
    /// <returns></returns>
    public int GetCDLeftTime()
    {
        long timenow = DateTime.Now.Ticks;
        long delta = timenow - lastClickTime;
        // A tick is 100 ns, so dividing by 10000 gives milliseconds; Min guards the int cast,
        // which matters while lastClickTime is still 0.
        int delaytimeNUmber = (int)Math.Min((timenow - lastClickTime) / 10000, int.MaxValue);
        return delaytimeNUmber;
    }

    public void SetNotColdCallBack(Action callback)
    {
        this.coldCB = callback;
    }
    

    /// <summary>
    /// 设置可交互,不可交互时置灰
    /// </summary>
    /// <param name="interact"></param>
    public void SetInteractableWithGray(bool interact)
    {
        this.interactable = interact;
        ZUIImage img = GetComponent<ZUIImage>();
        if(img != null)
        {
            img.Gray = !interact;
        }
    }
}
