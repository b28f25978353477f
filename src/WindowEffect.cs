/*
 * Plays a show or hide transition on this UI object by tweening its local scale, local position or
 * CanvasGroup alpha with DOTween, chosen by Type. Show and Hide follow the same flow: kill any
 * running tween, store the per-call callback, optionally put a transparent backdrop behind the
 * object, force the start value, then tween to the end value. OnEffectEnd runs when a tween
 * completes. It removes the backdrop, optionally snaps values back to the shown state, then
 * invokes the per-call callback followed by mEffectEndCall. orgPos is captured once, on the first
 * initialize, and is the resting point for every MoveOffset move.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 通过此脚本,可以对界面模块进行Logo，转场动画等过渡动画
/// </summary>
public class WindowEffect : MonoBehaviour
{
    public enum EffectType
    {
        /// <summary>
        /// 移动，已知缺陷会出现Rect类型的闪烁现象
        /// </summary>
        MoveOffset,

        /// <summary>
        /// 调节透明度
        /// </summary>
        TweenAlpha,
        /// <summary>
        /// 缩放
        /// </summary>
        ShrinkScale,
    }

    /// <summary>
    /// 开始时是否执行显示效果
    /// </summary>
    public bool DoEffectWhenStart;
    /// <summary>
    /// 从开始到完成效果状态所需要的时间
    /// </summary>
    public float Duration = 0.25f;

    /// <summary>
    /// 效果操作所采取的方式
    /// </summary>
    public EffectType Type;

    /// <summary>
    /// 效果结束后重新赋值，以防出现参数错乱
    /// </summary>
    [Header("效果结束后参数设为起始值")]
    public bool RestoreWhenEffectEnd = true;

    public Ease ShowMethod = Ease.Linear;
    public Ease HideMethod = Ease.Linear;

    /// <summary>
    /// 跟UnityEngine.UI.Image结合以提升显示效果（毕竟模块布局一般都有背景图，否则动效时会出现“剩余的背景”）
    /// </summary>
    public bool HideBackground = true;

    [Header("ShrinkScale时有效")]
    public Vector3 ShowScale = Vector3.one;
    [Header("ShrinkScale时有效")]
    public Vector3 HideScale = Vector3.one * 0.5f;

    [Header("TweenAlpha时有效")]
    public float ShowAlpha = 1;
    [Header("TweenAlpha时有效")]
    public float HideAlpha = 0;

    [Header("MoveOffset时有效")]
    public Vector3 MoveOffset = Vector3.zero;

    /// <summary>
    /// Per-call callback from the latest Show or Hide. It is replaced on every call, so a call made
    /// while a tween runs drops the earlier callback.
    /// </summary>
    Action mCallback;
    Vector3 orgPos;
    bool inited;
    Tweener tween;
    /// <summary>
    /// Public hook invoked after every completed effect, after mCallback, whichever of Show or Hide
    /// started it.
    /// </summary>
    public Action mEffectEndCall;
    /// <summary>
    /// Transparent backdrop made by copyImgBackground; while it is non-null, no second one is
    /// created.
    /// </summary>
    GameObject mObjTmpBg;

    void OnEnable()
    {
        // Unity calls OnEnable before Start, so on first activation inited is still false and
        // Start plays the effect; this branch only replays it when the object is enabled again
        // later.
        if (inited && DoEffectWhenStart)
        {
            Show();
        }
    }

    void Start()
    {
        initialize();
        if (DoEffectWhenStart)
        {
            Show();
        }
    }

    void initialize()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        // Captured only once, so later MoveOffset tweens return to this first recorded position
        // even if the transform was moved afterwards.
        orgPos = transform.localPosition;
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="callback"></param>
    public void Show(Action callback = null)
    {
        initialize();
        if (tween != null)
        {
            // Kill does not complete the tween by default, so the interrupted effect's OnEffectEnd
            // and callbacks never run; the new tween starts from the start value forced below.
            tween.Kill();
        }
        mCallback = callback;
        if (HideBackground)
        {
            copyImgBackground();
        }
        switch (Type)
        {
            case EffectType.ShrinkScale:
                transform.localScale = HideScale;
                tween = transform.DOScale(ShowScale, Duration).OnComplete(OnEffectEnd).SetEase(ShowMethod);
                break;
            case EffectType.MoveOffset:
                // Example: orgPos (0,0,0) and MoveOffset (0,100,0) place the object at (0,-100,0)
                // and slide it up to the origin; Hide runs the same path in reverse.
                transform.localPosition = orgPos - MoveOffset;
                tween = transform.DOLocalMove(orgPos, Duration).OnComplete(OnEffectEnd).SetEase(ShowMethod);
                break;
            case EffectType.TweenAlpha:
                gameObject.GetOrAddComponent<CanvasGroup>().alpha = HideAlpha;
                tween = GetComponent<CanvasGroup>().DOFade(ShowAlpha, Duration).OnComplete(OnEffectEnd).SetEase(ShowMethod);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    /// <param name="callback"></param>
    public void Hide(Action callback = null)
    {
        initialize();
        if (tween != null)
        {
            tween.Kill();
        }
        mCallback = callback;
        if (HideBackground)
        {
            copyImgBackground();
        }
        switch (Type)
        {
            case EffectType.ShrinkScale:
                transform.localScale = ShowScale;
                tween = transform.DOScale(HideScale, Duration).OnComplete(OnEffectEnd).SetEase(HideMethod);
                break;
            case EffectType.MoveOffset:
                transform.localPosition = orgPos;
                tween = transform.DOLocalMove(orgPos - MoveOffset, Duration).OnComplete(OnEffectEnd).SetEase(HideMethod);
                break;
            case EffectType.TweenAlpha:
                gameObject.GetOrAddComponent<CanvasGroup>().alpha = ShowAlpha;
                tween = GetComponent<CanvasGroup>().DOFade(HideAlpha, Duration).OnComplete(OnEffectEnd).SetEase(HideMethod);
                break;
            default:
                break;
        }
    }

    void OnEffectEnd()
    {
        if (HideBackground)
        {
            restoreImgBackground();
        }
        // After Hide this snaps the object back to its shown scale, position or alpha before the
        // callbacks run, so with the default true the hidden look does not outlast the tween.
        if (RestoreWhenEffectEnd)
        {
            switch (Type)
            {
                case EffectType.ShrinkScale:
                    transform.localScale = ShowScale;
                    break;
                case EffectType.MoveOffset:
                    transform.localPosition = orgPos;
                    break;
                case EffectType.TweenAlpha:
                    gameObject.GetOrAddComponent<CanvasGroup>().alpha = ShowAlpha;
                    break;
                default:
                    break;
            }
        }
        if (mCallback != null)
        {
            mCallback.Invoke();
        }
        if (mEffectEndCall != null)
        {
            mEffectEndCall();
        }
    }

    void OnDestroy()
    {
        if (tween != null)
        {
            tween.Kill();
        }
        mCallback = null;
        GameObject.Destroy(mObjTmpBg);
    }

    void copyImgBackground()
    {
        if(mObjTmpBg!=null)
        {
            return;
        }
        Image imgBackground = transform.GetComponent<Image>();
        if (imgBackground == null)
        {
            return;
        }
        // The clear Image is sized 2048 by 2048 under the same parent. Inserting it at this
        // object's sibling index moves this object one slot later, so the backdrop draws behind
        // it.
        mObjTmpBg = new GameObject("tmpBg");
        Image img=mObjTmpBg.AddComponent<Image>();
        img.color = Color.clear;
        mObjTmpBg.transform.SetParent(transform.parent, false);
        RectTransform rect = mObjTmpBg.GetOrAddComponent<RectTransform>();
        rect.sizeDelta = new Vector2(2048, 2048);
        rect.SetSiblingIndex(transform.GetSiblingIndex());
    }

    void restoreImgBackground()
    {
        // Destroys the backdrop only when this object has an Image, the same condition under which
        // copyImgBackground creates one.
        Image imgBackground = transform.GetComponent<Image>();
        if (imgBackground == null)
        {
            return;
        }
        GameObject.Destroy(mObjTmpBg);
    }
}
