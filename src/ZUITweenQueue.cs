/*
 * Plays a list of tweens one after another by adding TweenNext to the current tween's OnComplete.
 * TweenNext unhooks it, advances index and begins the next tween. After the last one the queue's
 * OnComplete fires, and RepeatCount decides whether the queue starts again from the first tween.
 * BeginWith can start at any tween and elapsed time. Reset stops the queue and clears each tween
 * and its hook.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZUITweenQueue : MonoBehaviour
{
    public bool StartOnStart = false;
    [Header("0不循环，小于0无限循环")]
    public int RepeatCount = 0;

    public List<ZUITween> TweenQueue = new List<ZUITween>();
    public ZUITween.OnTweenComplete OnComplete;

    private bool started = false;
    private int didTimes = 0;
    private int index = 0;

    private void TweenNext()
    {
        TweenQueue[index].OnComplete -= TweenNext;
        index = index + 1;
        if (index < TweenQueue.Count)
        {
            TweenQueue[index].OnComplete += TweenNext;
            TweenQueue[index].Begin();
        }
        else
        {
            OnFinish();
            // Example: RepeatCount 2 plays the list three times, since didTimes counts repeats
            // after the first pass. A negative count repeats forever.
            if (RepeatCount < 0)
            {
                RepeatQueue();
            }
            else if (didTimes < RepeatCount)
            {
                didTimes++;
                RepeatQueue();
            }
        }
    }


    void OnEnable()
    {
        if (StartOnStart)
        {
            Reset();
            Begin();
        }
    }

    void RepeatQueue(int idx = 0, float time = 0)
    {
        if (TweenQueue != null && TweenQueue.Count >= 1)
        {
            // The start index is clamped into range. An empty list leaves the queue stopped.
            idx = Mathf.Clamp(idx, 0, TweenQueue.Count - 1);
            index = idx;
            TweenQueue[index].OnComplete += TweenNext;
            TweenQueue[index].Begin();
            // Applied after Begin because Begin resets the elapsed time to zero.
            TweenQueue[index].SetTime(time);
            started = true;
        }
    }

    public void Begin()
    {
        BeginWith(0);
    }

    public void Reset()
    {
        Finsh();
        foreach (ZUITween item in TweenQueue)
        {
            item.Reset();
            item.OnComplete -= TweenNext;
        }
    }

    public void BeginWith(int index, float time = 0)
    {
        if (started)
        {
            // A running queue first unhooks and resets its current tween so that tween cannot call
            // TweenNext later.
            TweenQueue[this.index].OnComplete -= TweenNext;
            TweenQueue[this.index].Reset();
        }
        // didTimes is reset here and not in RepeatQueue, so repeats count from this call.
        didTimes = 0;
        RepeatQueue(index, time);
    }

    public bool IsFinished()
    {
        return !started;
    }

    public void Finsh()
    {
        if (started)
        {
            OnFinish();
        }
    }

    void OnFinish()
    {
        started = false;
        if (OnComplete != null) OnComplete();
    }

}
