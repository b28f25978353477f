/*
 * Button effect that tweens local scale to To on DoEffect and back to From on ReverseEffect, using
 * the inherited Duration and Method.
 */
using DG.Tweening;
using UnityEngine;
using Ease = DG.Tweening.Ease;

public class ZUIButtonScale : ZUIButtonEffect
{
    /// <summary>
    /// From is a fixed scale, not the scale at press time; with the defaults the button grows to
    /// 1.1 and returns to 1.
    /// </summary>
    public Vector3 From = Vector3.one;
    /// <summary>
    /// 缩放效果
    /// </summary>
    public Vector3 To = new Vector3(1.1f,1.1f,1.1f);

    Tweener tween;

    void Start()
    {
    }
    protected override void DoEffect()
    {
        base.DoEffect();

        tween = transform.DOScale(To, Duration).SetEase(Method).OnComplete(EffectReached);
    }

    protected override void ReverseEffect()
    {
        base.ReverseEffect();
        tween = transform.DOScale(From, Duration).SetEase(Method).OnComplete(ReverseEffectReached);
    }

    void OnDestroy()
    {
        if (tween != null)
        {
            tween.Kill();
        }
    }
}
