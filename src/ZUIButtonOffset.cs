/*
 * Button press effect that slides the button by Offset from its resting position and back on
 * release, using Duration, Method and the reached hooks from ZUIButtonEffect.
 */
using DG.Tweening;
using UnityEngine;
using Ease = DG.Tweening.Ease;

public class ZUIButtonOffset : ZUIButtonEffect
{
    /// <summary>
    /// 偏移效果
    /// </summary>
    public Vector3 Offset = new Vector3(0, -10, 0);
    Vector3 orgPos;
    Vector3 startPos = new Vector3(0,0,0);
    Tweener tween;

    void Start()
    {
        // The resting position is read once here, so every press tweens relative to it and
        // repeated presses never add up the offset.
        startPos = transform.localPosition;
    }
    protected override void DoEffect()
    {
        base.DoEffect();

        orgPos = startPos;
        tween = transform.DOLocalMove(orgPos + Offset , Duration).SetEase(Method).OnComplete(EffectReached);
    }

    protected override void ReverseEffect()
    {
        base.ReverseEffect();
        tween = transform.DOLocalMove(orgPos,  Duration).SetEase(Method).OnComplete(ReverseEffectReached);
    }

    void OnDestroy()
    {
        if (tween != null)
        {
            tween.Kill();
        }
    }
}
