/*
 * Chains two tweens so the second begins when the first completes, by setting
 * TweenFirst.OnComplete to TweenSecond.Begin. The callback passed to Begin becomes TweenSecond's
 * OnComplete, so it runs when both are done. Reverse swaps the order and each tween's ends, then
 * rewires the chain so the pair plays backwards.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(ZUITween))]
public class ZUITweenJoint : MonoBehaviour 
{
    public bool StartOnStart = true;
    public ZUITween TweenFirst;
    public ZUITween TweenSecond;

    void Awake()
    {
        init();
    }

    private void init()
    {
        // Cleared so enabling the object does not also start each tween on its own.
        TweenFirst.StartOnStart = false;
        TweenSecond.StartOnStart = false;
        TweenFirst.OnComplete = TweenSecond.Begin;
    }

    void OnEnable()
    {
        if (StartOnStart)
        {
            init();
            Reset();
            Begin();
        }
    }

    public void Reset()
    {
        TweenFirst.Reset();
        TweenSecond.Reset();
    }

    public void Begin(ZUITween.OnTweenComplete callback = null)
    {
        TweenFirst.Begin();
        TweenSecond.OnComplete = callback;
    }

    public void Reverse()
    {
        ZUITween temp = TweenFirst;
        TweenFirst = TweenSecond;
        TweenSecond = temp;
        TweenFirst.Reverse();
        TweenSecond.Reverse();

        TweenFirst.OnComplete = null;
        TweenSecond.OnComplete = null;

        TweenFirst.OnComplete += TweenSecond.Begin;
    }
}
