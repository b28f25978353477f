/*
 * A base pointer-event component that runs a two-state effect. One chosen pointer event starts the
 * effect, and another event, or the effect's end, reverses it. oneBegined records that an effect
 * has started and not yet been reversed, and it gates both calls. oneReached marks that
 * EffectReached has already run for the current effect. Subclasses override DoEffect and
 * ReverseEffect, calling base to keep the flags in step. They report completion through
 * EffectReached and ReverseEffectReached.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// 1. 支持PointerDown,PointerUp,PointerEnter,PointerExit的直接打钩触发特效
// 2. 支持PointerClick,PointerEnter,PointerExit,PointerDown,PointerUp的触发反向特效
public class ZUIButtonEffect : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// 直接触发特效的相应方式
    /// </summary>
    public ButtonTrigger Trigger = ButtonTrigger.PointerDown;

    /// <summary>
    /// 特效的持续时间
    /// </summary>
    public float Duration = 0.1f;

    public Ease Method = Ease.Linear;

    public ButtonReverseType ReverseType = ButtonReverseType.PointerUp;

    /// <summary>
    /// This flag is true between DoEffect and ReverseEffect. A trigger is ignored while it is set,
    /// and a reverse is ignored while it is clear.
    /// </summary>
    protected bool oneBegined;

    protected bool oneReached;

    #region override

    public virtual void OnPointerClick(PointerEventData eventData)
    {
        // The trigger check runs before the reverse check. If Trigger and ReverseType name the
        // same event, one callback starts the effect and then reverses it at once.
        if (Trigger == ButtonTrigger.PointerClick && !oneBegined)
            DoEffect();
        if (ReverseType == ButtonReverseType.PointerClick && oneBegined)
            ReverseEffect();
    }

    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        if (Trigger == ButtonTrigger.PointerEnter && !oneBegined)
            DoEffect();
        if (ReverseType == ButtonReverseType.PointerEnter && oneBegined)
            ReverseEffect();
    }

    public virtual void OnPointerExit(PointerEventData eventData)
    {
        if (Trigger == ButtonTrigger.PointerExit && !oneBegined)
            DoEffect();
        if (ReverseType == ButtonReverseType.PointerExit && oneBegined)
            ReverseEffect();
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        if (Trigger == ButtonTrigger.PointerDown && !oneBegined)
            DoEffect();
        if (ReverseType == ButtonReverseType.PointerDown && oneBegined)
            ReverseEffect();
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        if (Trigger == ButtonTrigger.PointerUp && !oneBegined)
            DoEffect();
        if (ReverseType == ButtonReverseType.PointerUp && oneBegined)
            ReverseEffect();
    }

    protected virtual void Reset()
    {
        oneBegined = false;
        oneReached = false;
    }

    protected virtual void DoEffect()
    {
        Reset();
        oneBegined = true;
    }

    protected void EffectReached()
    {
        // This runs once per effect. RightWhenEnd reverses as soon as the effect ends, while None
        // clears both flags so the next trigger can start again.
        if (oneReached) return;
        oneReached = true;
        if (ReverseType == ButtonReverseType.RightWhenEnd)
            ReverseEffect();
        else if (ReverseType == ButtonReverseType.None)
            Reset();
    }

    protected void ReverseEffectReached()
    {
        oneReached = false;
    }

    protected virtual void ReverseEffect()
    {
        oneBegined = false;
    }

    #endregion

}
public enum ButtonTrigger
{
    PointerClick,
    PointerDown,
    PointerUp,
    PointerEnter,
    PointerExit,
}

public enum ButtonReverseType
{
    None,
    PointerClick,
    PointerEnter,
    PointerExit,
    PointerDown,
    PointerUp,
    /// <summary> 只有在渐变特效结束后才反向 </summary>
    RightWhenEnd,
}
