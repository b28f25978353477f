/*
 * Draws a bar with two layers over a background: the foreground shows Value and the midground
 * shows PreValue. initialize finds the three objects and sets pivots, anchors and insets once. It
 * then calls RefreshViewByValue, which sizes both layers either by shrinking their RectTransforms
 * or by setting Image fill amounts. Value and PreValue clamp to 0..1 and redraw. TweenToValue and
 * TweenPreToValue start linear animations that Update advances each frame until their time runs
 * out.
 */
using UnityEngine;
using UnityEngine.UI;
			/// <summary>
			///  血条 类型
			/// </summary>
[ExecuteInEditMode]
[DisallowMultipleComponent]
public class ZUIDoubleProgressBar : MonoBehaviour
{
    [Range(0, 1)]
    public float MiddleValue = 0.33f;
    [Range(0, 1)]
    public float FrontValue = 0.3f;
    // minimum value of progress bar
    private float MinValue = 0;

    // maximum value of progress bar
    private float MaxValue = 1f;

    /// <summary>
    /// Inset of both layers from the background edge. It is applied as an anchored shift along the
    /// bar direction and taken off twice, once per end, from the length in Resize mode.
    /// </summary>
    public float Offset = 0f;
    public ZUIProgressBar.ProgressBarMode Mode = ZUIProgressBar.ProgressBarMode.Resize;
    public ZUIProgressBar.ProgressBarType Type = ZUIProgressBar.ProgressBarType.LeftToRight;
    public bool FrontGroundFillBackGround;
    public bool AutoSetPivot = true;
    public bool AutoSetAnchor = true;

    public GameObject Foreground;
    public GameObject Midground;
    public GameObject Background;

    private Image midImg;
    private Image foreImg;

    /// <summary>
    /// inited makes initialize run its layout only once until Reset clears it. The
    /// tweenPre/passedPre/targetPre fields animate MiddleValue and the others animate FrontValue;
    /// each keeps the total change, the duration, the elapsed time and the exact end value.
    /// </summary>
    private bool inited;
    private bool preTweening = false;
    private float tweenPreValue;
    private float tweenPreTime;
    private float passedPreTime;
    private float targetPreValue;
    private bool tweening = false;
    private float tweenValue;
    private float tweenTime;
    private float passedTime;
    private float targetValue;

    [ExecuteInEditMode]
    void Awake()
    {
        initialize();
    }


    void initialize()
    {
        if (inited)
            return;
        if (Background == null)
        {
            Background = this.gameObject;
        }
        // Without explicit references, the first child becomes the midground and the second child
        // the foreground, so the object needs at least two children.
        if (Midground == null)
        {
            Midground = this.transform.GetChild(0).gameObject;
        }
        if (Foreground == null)
        {
            Foreground = this.transform.GetChild(1).gameObject;
        }

        FrontValue = Mathf.Clamp(FrontValue, MinValue, MaxValue);

        // The pivot sits on the edge the bar grows from; for example, LeftToRight gives (0, 0.5).
        // Shrinking sizeDelta therefore keeps that edge fixed.
        Vector2 pivot = new Vector2(0.5f, 0.5f);
        if (this.Type == ZUIProgressBar.ProgressBarType.LeftToRight)
        {
            pivot.x = 0;
        }
        else if (this.Type == ZUIProgressBar.ProgressBarType.RightToLeft)
        {
            pivot.x = 1;
        }
        else if (this.Type == ZUIProgressBar.ProgressBarType.TopToBottom)
        {
            pivot.y = 1;
        }
        else if (this.Type == ZUIProgressBar.ProgressBarType.BottomToTop)
        {
            pivot.y = 0;
        }

        RectTransform FrontTrans = Foreground.GetComponent<RectTransform>();
        RectTransform MidTrans = Midground.GetComponent<RectTransform>();
        RectTransform BackTrans = Background.GetComponent<RectTransform>();

        if (AutoSetPivot)
        {
            BackTrans.pivot = pivot;
            MidTrans.pivot = pivot;
            FrontTrans.pivot = pivot;
        }

        
        // Stretching both layers over the whole parent makes their sizeDelta a difference from the
        // background size, which the Resize calculation depends on.
        if (AutoSetAnchor)
        {
            FrontTrans.anchorMax = MidTrans.anchorMax = new Vector2(1, 1);
            FrontTrans.anchorMin= MidTrans.anchorMin = new Vector2(0, 0);
            switch (Type)
            {
                case ZUIProgressBar.ProgressBarType.LeftToRight:
                  
                    FrontTrans.anchoredPosition = MidTrans.anchoredPosition = new Vector2(Offset, 0);
                    break;
                case ZUIProgressBar.ProgressBarType.RightToLeft:
                    FrontTrans.anchoredPosition = MidTrans.anchoredPosition = new Vector2(-Offset, 0);
                    break;
                case ZUIProgressBar.ProgressBarType.BottomToTop:
                    FrontTrans.anchoredPosition = MidTrans.anchoredPosition = new Vector2(0, Offset);
                    break;
                case ZUIProgressBar.ProgressBarType.TopToBottom:
                    FrontTrans.anchoredPosition = MidTrans.anchoredPosition = new Vector2(0, -Offset);
                    break;
            }
        }

        // Insets both layers by Offset on every side.
        if (FrontGroundFillBackGround)
        {
            if (Type == ZUIProgressBar.ProgressBarType.LeftToRight || Type == ZUIProgressBar.ProgressBarType.RightToLeft)
                FrontTrans.sizeDelta = MidTrans.sizeDelta = new Vector2(-2 * Offset ,-2 * Offset);
            else
                FrontTrans.sizeDelta = MidTrans.sizeDelta = new Vector2(-2 * Offset, -2 * Offset);
        }
        midImg = this.Midground.GetComponent<Image>();
        foreImg = this.Foreground.GetComponent<Image>();
        // inited is set before the refresh, so the initialize call inside RefreshViewByValue
        // returns at once instead of recursing.
        inited= true;
        RefreshViewByValue();
    }

    public void Reset() {
        inited = false; 
    }
    public float Value
    {
        get { return FrontValue; }
        set
        {
            FrontValue = value;
            FrontValue = Mathf.Clamp(FrontValue, MinValue, MaxValue);
            RefreshViewByValue();
        }
    }

    public float PreValue
    {
        get { return MiddleValue; }
        set
        {
            MiddleValue = value;
            MiddleValue = Mathf.Clamp(MiddleValue, MinValue, MaxValue);
            RefreshViewByValue();
        }
    }

    private void RefreshViewByValue()
    {
        if (Foreground == null || Midground == null || Background == null)
            return;
        // This only lays things out when Reset has cleared inited or a value is set before Awake.
        initialize();
        if (this.Mode == ZUIProgressBar.ProgressBarMode.Resize)
        {
            RectTransform FrontTrans = Foreground.GetComponent<RectTransform>();
            RectTransform MidTrans = Midground.GetComponent<RectTransform>();
            RectTransform BackTrans = Background.GetComponent<RectTransform>();
            // MinValue and MaxValue are fixed at 0 and 1, so each percent equals its value.
            float FrontPercent = FrontValue / (MaxValue - MinValue);
            float PrePercent = MiddleValue / (MaxValue - MinValue);
            if (this.Type == ZUIProgressBar.ProgressBarType.LeftToRight ||
                this.Type == ZUIProgressBar.ProgressBarType.RightToLeft)
            {
                // Width shrinks by the empty share of the background plus the filled share of both
                // insets. For example, width 200, value 0.75 and Offset 5 give -200*0.25 - 0.75*10
                // = -57.5.
                FrontTrans.sizeDelta = new Vector2(-BackTrans.rect.width * (1 - FrontPercent) - FrontPercent * 2 * Offset, FrontTrans.sizeDelta.y);
                MidTrans.sizeDelta = new Vector2(-BackTrans.rect.width * (1 - PrePercent) - PrePercent * 2 * Offset, MidTrans.sizeDelta.y);
            }
            else
            {
                FrontTrans.sizeDelta = new Vector2(FrontTrans.sizeDelta.x, -BackTrans.rect.height * (1 - FrontPercent) - FrontPercent * 2 * Offset);
                MidTrans.sizeDelta = new Vector2(MidTrans.sizeDelta.x, -BackTrans.rect.height * (1 - PrePercent) - PrePercent * 2 * Offset);
            }
        }
        else if (this.Mode == ZUIProgressBar.ProgressBarMode.Fill && foreImg != null && midImg != null)
        {
            foreImg.type = Image.Type.Filled;
            if (Type == ZUIProgressBar.ProgressBarType.LeftToRight ||
                Type == ZUIProgressBar.ProgressBarType.RightToLeft)
            {
                foreImg.fillMethod = Image.FillMethod.Horizontal;
                // In Unity's origin enums, 0 is left or bottom and 1 is right or top, so the fill
                // starts at the edge the bar grows from.
                foreImg.fillOrigin = Type == ZUIProgressBar.ProgressBarType.LeftToRight ? 0 : 1;
            }
            else
            {
                foreImg.fillMethod = Image.FillMethod.Vertical;
                foreImg.fillOrigin = Type == ZUIProgressBar.ProgressBarType.TopToBottom ? 1 : 0;
            }

            midImg.type = Image.Type.Filled;
            midImg.fillMethod = foreImg.fillMethod;
            midImg.fillOrigin = foreImg.fillOrigin;
            foreImg.fillAmount = FrontValue / (MaxValue - MinValue);
            midImg.fillAmount = MiddleValue / (MaxValue - MinValue);
        }
    }

    /// <summary>
    /// A time of zero or less jumps straight to the target. Otherwise the whole change is stored
    /// once: from 0.8 to 0.5 over 0.5 s gives -0.3, and each frame adds -0.3 times that frame's
    /// share of 0.5 s.
    /// </summary>
    public void TweenPreToValue(float toValue, float time = 0.5f)
    {
        if (time <= 0)
        {
            PreValue = toValue;
            preTweening = false;
            return;
        }

        preTweening = true;
        passedPreTime = 0;
        tweenPreTime = time;
        tweenPreValue = toValue - PreValue;
        targetPreValue = toValue;
    }

    public void TweenToValue(float toValue, float time)
    {
        if (time <= 0)
        {
            Value = toValue;
            tweening = false;
            return;
        }

        tweening = true;
        passedTime = 0;
        tweenTime = time;
        tweenValue = toValue - Value;
        targetValue = toValue;
    }

    void Update()
    {
        if (preTweening)
        {
            passedPreTime += Time.deltaTime;
            // Uneven frame times leave the sum slightly off, so the exact target is assigned once
            // the time has elapsed; the PreValue setter also clamps each step.
            PreValue += tweenPreValue * (Time.deltaTime / tweenPreTime);
            if (passedPreTime >= tweenPreTime)
            {
                preTweening = false;
                PreValue = targetPreValue;
            }
        }
        else
        {
        }

        if (tweening)
        {
            passedTime += Time.deltaTime;
            Value += tweenValue * (Time.deltaTime / tweenTime);
            if (passedTime >= tweenTime)
            {
                tweening = false;
                Value = targetValue;
            }
        }
        else
        {
        }
    }
    /// <summary>
    /// With the references cleared, any later RefreshViewByValue call returns early.
    /// </summary>
    void OnDestroy() {
        Foreground = null;
        Midground = null;
        Background = null;
    }
}
