/*
 * Turns a held pointer into repeated callback calls plus an optional one-shot long-press action.
 * OnPointerDown resets the counters, can fire the callback at once, and schedules the long-press
 * action after its delay. FixedUpdate then adds up fixed timesteps and fires the callback every
 * SpaceTime seconds while the pointer is held, up to LoopCount repeats. OnPointerUp, or finding no
 * mouse button and no touch, stops the repeats.
 */
using System;

using UnityEngine;
using UnityEngine.EventSystems;

public class ZUIButtonLongPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool CallOnPointerDown = true;
    public float SpaceTime = 0.25f;
    /// <summary>
    /// A negative count repeats without limit; zero leaves only the response from OnPointerDown.
    /// </summary>
    public int LoopCount = -1;

    private float longTriggerTime = -1;
    private Action callback;
    private float mPressedTime;
    private int mLooped;
    private bool mDown;
    private Action longTriggerAction;

    public void OnPointerDown(PointerEventData eventData)
    {
        mDown = true;
        mLooped = 0;
        mPressedTime = 0f;
        
        if (this.CallOnPointerDown)
        {
            this.Respond();
        }

        // The long press is scheduled only after SetLongPressTrigger has given a positive time;
        // the default of -1 turns it off.
        if (longTriggerTime > 0)
        {
            Invoke("triggerLongPress", longTriggerTime);
        }
    }

    void triggerLongPress()
    {
        if (longTriggerAction != null)
        {
            longTriggerAction();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        mDown = false;
        mLooped = 0;
        mPressedTime = 0f;
        CancelInvoke("triggerLongPress");
    }

    public void SetLongPressTrigger(Action trigger,float time)
    {
        longTriggerTime = time;
        longTriggerAction =trigger;
    }

    public void SetCallBack(Action cb)
    {
        callback = cb;
    }

    private void FixedUpdate()
    {
        if (this.mDown)
        {
            if (this.mLooped < this.LoopCount || this.LoopCount < 0)
            {
                this.mPressedTime += Time.fixedDeltaTime;
                if (this.mPressedTime >= this.SpaceTime)
                {
                    // Subtracting instead of zeroing keeps the leftover time. For example, with
                    // SpaceTime 0.25 and a 0.02 fixed step, 13 steps reach 0.26 and carry 0.01
                    // toward the next repeat.
                    this.mPressedTime -= this.SpaceTime;
                    this.mLooped += 1;
                    this.Respond();
                }
            }
            if (!Input.GetMouseButton(0) && Input.touchCount == 0)
            {
                mDown = false;
            }
        }
    }

    private void Respond()
    {
        if (callback != null)
        {
            callback();
        }
    }

    void OnDestory()
    {
        CancelInvoke("triggerLongPress");
    }
}
