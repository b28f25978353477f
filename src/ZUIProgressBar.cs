/*
 * Drives a UI progress bar by either resizing a foreground RectTransform inside a background or
 * setting the fill amount of the foreground Image. Awake runs initailize once to pick default
 * objects, set pivots and anchors, and draw the starting value. Every later change goes through
 * the Value setter, which clamps to 0..1 and redraws. TweenToValue and TweenValue only store tween
 * state, and Update then steps Value each frame until the time is used up. SetValueByBigNumber
 * turns two digit strings into a ratio.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[DisallowMultipleComponent]
public class ZUIProgressBar : MonoBehaviour
{
    private float MinValue;
    private float MaxValue = 1f;
    public float Offset;
    public ProgressBarMode Mode;
    public ProgressBarType Type;
    public bool FrontGroundFillBackGround;
    public GameObject Foreground;
    public GameObject Background;
    private Image foregroundImg;
    private bool inited;
    /// <summary>
    /// Serialized value in the 0..1 range that both render modes read. The Inspector slider limits
    /// it, and the Value setter clamps it again.
    /// </summary>
    [RangeAttribute(0f, 1f), SerializeField]
    private float RawValue = 0.3f;
    private bool tweening;
    public bool Tweening
    {
        get
        {
            return this.tweening;
        }
    }
    private float tweenValue;
    private float tweenTime;
    private float passedTime;
    private float targetValue;
    private bool wrapTarget;
    public bool AutoSetPivot = true;
    public bool AutoSetAnchor = true;
    public enum ProgressBarMode
    {
        Resize,
        Fill
    }
    public enum ProgressBarType
    {
        LeftToRight,
        RightToLeft,
        TopToBottom,
        BottomToTop
    }
    [ExecuteInEditMode]
    private void Awake()
    {
        this.initailize();
    }
    /// <summary>
    /// Runs its body only once per component, and RefreshViewByValue calls it first. inited is set
    /// before the closing redraw, so that redraw's own call returns at once instead of looping.
    /// </summary>
    private void initailize()
    {
        if (this.inited)
        {
            return;
        }
        if (this.Background == null)
        {
            this.Background = base.gameObject;
        }
        if (this.Foreground == null)
        {
            // With no Foreground assigned, the first child is used, so the object needs at least
            // one child.
            this.Foreground = base.transform.GetChild(0).gameObject;
        }
        this.RawValue = Mathf.Clamp(this.RawValue, this.MinValue, this.MaxValue);
        // The pivot is placed on the edge the bar grows from. For LeftToRight x is 0, so changing
        // the width keeps the left edge still.
        Vector2 pivot = new Vector2(0.5f, 0.5f);
        if (this.Type == ProgressBarType.LeftToRight)
        {
            pivot.x = 0f;
        }
        else
        {
            if (this.Type == ProgressBarType.RightToLeft)
            {
                pivot.x = 1f;
            }
            else
            {
                if (this.Type == ProgressBarType.TopToBottom)
                {
                    pivot.y = 1f;
                }
                else
                {
                    if (this.Type == ProgressBarType.BottomToTop)
                    {
                        pivot.y = 0f;
                    }
                }
            }
        }
        RectTransform fromRect = this.Foreground.GetComponent<RectTransform>();
        RectTransform toRect = this.Background.GetComponent<RectTransform>();
        if (this.AutoSetPivot)
        {
            toRect.pivot = pivot;
            fromRect.pivot = pivot;
        }
        if (this.AutoSetAnchor)
        {
            // Stretches the foreground across its parent so that sizeDelta is measured against the
            // parent's size.
            fromRect.anchorMax = new Vector2(1f, 1f);
            fromRect.anchorMin = new Vector2(0f, 0f);
            switch (this.Type)
            {
                case ProgressBarType.LeftToRight:
                    {
                        // Shifts the foreground inward by Offset from the edge it grows from. The
                        // sign follows the direction.
                        fromRect.anchoredPosition = new Vector2(this.Offset, 0f);
                        break;
                    }
                case ProgressBarType.RightToLeft:
                    {
                        fromRect.anchoredPosition = new Vector2(-this.Offset, 0f);
                        break;
                    }
                case ProgressBarType.BottomToTop:
                    {
                        fromRect.anchoredPosition = new Vector2(0f, this.Offset);
                        break;
                    }
                case ProgressBarType.TopToBottom:
                    {
                        fromRect.anchoredPosition = new Vector2(0f, -this.Offset);
                        break;
                    }
            }
        }
        if (this.FrontGroundFillBackGround)
        {
            if (this.Type == ProgressBarType.LeftToRight || this.Type == ProgressBarType.RightToLeft)
            {
                // Insets the foreground by Offset on every side.
                fromRect.sizeDelta = new Vector2(-2 * this.Offset, -2 * this.Offset);
            }
            else
            {
                fromRect.sizeDelta = new Vector2(-2 * this.Offset, -2 * this.Offset);
            }
        }
        this.foregroundImg = this.Foreground.GetComponent<Image>();
        this.inited = true;
        this.RefreshViewByValue();
    }
    public float Value
    {
        get
        {
            return this.RawValue;
        }
        set
        {
            this.RawValue = value;
            this.RawValue = Mathf.Clamp(this.RawValue, this.MinValue, this.MaxValue);
            this.RefreshViewByValue();
        }
    }
    private void RefreshViewByValue()
    {
        this.initailize();
        if (this.Foreground == null || this.Background == null)
        {
            return;
        }
        if (this.Mode == ProgressBarMode.Resize)
        {
            RectTransform foregroundTransform = this.Foreground.GetComponent<RectTransform>();
            RectTransform backgroundTransform = this.Background.GetComponent<RectTransform>();
            // MinValue is 0 and MaxValue is 1, so the ratio equals RawValue.
            float ratio = this.RawValue / (this.MaxValue - this.MinValue);
            if (this.Type == ProgressBarType.LeftToRight || this.Type == ProgressBarType.RightToLeft)
            {
                // A negative sizeDelta shrinks the stretched foreground. With a background 200
                // wide, Offset 5 and ratio 0.5, this gives -200*0.5 - 0.5*10 = -105, so the width
                // is 95. Ratio 1 gives -10, an inset of Offset on each side, and ratio 0 gives
                // -200, a width of 0.
                foregroundTransform.sizeDelta = new Vector2(-backgroundTransform.rect.width * (1 - ratio) - ratio * 2 * this.Offset, foregroundTransform.sizeDelta.y);
            }
            else
            {
                foregroundTransform.sizeDelta = new Vector2(foregroundTransform.sizeDelta.x, -backgroundTransform.rect.height * (1 - ratio) - ratio * 2 * this.Offset);
            }
        }
        else
        {
            // Fill mode does nothing when the foreground has no Image component.
            if (this.Mode == ProgressBarMode.Fill && this.foregroundImg != null)
            {
                // The image type is forced to Filled so that fillAmount has an effect.
                this.foregroundImg.type = Image.Type.Filled;
                if (this.Type == ProgressBarType.LeftToRight || this.Type == ProgressBarType.RightToLeft)
                {
                    this.foregroundImg.fillMethod = Image.FillMethod.Horizontal;
                    this.foregroundImg.fillOrigin = (int)(this.Type == ProgressBarType.LeftToRight ? Image.OriginHorizontal.Left : Image.OriginHorizontal.Right);
                }
                else
                {
                    this.foregroundImg.fillMethod = Image.FillMethod.Vertical;
                    this.foregroundImg.fillOrigin = (this.Type == ProgressBarType.TopToBottom ? (int)Image.OriginVertical.Top : (int)Image.OriginVertical.Bottom);
                }
                this.foregroundImg.fillAmount = this.RawValue / (this.MaxValue - this.MinValue);
            }
        }
    }
    /// <summary>
    /// Starts an absolute tween, and a time of 0 or less sets the value at once. tweenValue holds
    /// the total change. For example, 0.2 to 0.8 gives 0.6, spread evenly over time.
    /// </summary>
    public void TweenToValue(float toValue, float time)
    {
        if (time <= 0.0f)
        {
            this.Value = toValue;
            this.tweening = false;
        }
        else
        {
            this.tweening = true;
            this.passedTime = 0.0f;
            this.tweenTime = time;
            this.tweenValue = toValue - this.Value;
            this.targetValue = toValue;
            this.wrapTarget = false;
        }
    }
    /// <summary>
    /// Starts a relative tween by value, and its end value wraps past 1. With no time it applies at
    /// once: 0.7 + 0.5 = 1.2, and 1.2 % 1 leaves 0.2.
    /// </summary>
    public void TweenValue(float value, float time)
    {
        if (time <= 0.0f)
        {
            this.Value = (this.Value + value) % 1.0f;
            this.tweening = false;
        }
        else
        {
            this.tweening = true;
            this.passedTime = 0.0f;
            this.tweenTime = time;
            this.tweenValue = value;
            this.targetValue = this.Value + value;
            this.wrapTarget = true;
        }
    }
    /// <summary>
    /// Ends a running tween at the given value. If no tween is running, the value stays unchanged.
    /// </summary>
    public void TryStopTweenWithValue(float value)
    {
        if (!this.tweening)
        {
            return;
        }
        this.Value = value;
        this.tweening = false;
    }

    /// <summary>
    /// Builds the ratio from whole numbers held as strings, which may be too long for int or long.
    /// For example, cur "3" and total "4" give 0.75. A cur larger than total is clamped to 1 by the
    /// setter.
    /// </summary>
    public void SetValueByBigNumber(string cur, string total)
    {
        // The pattern allows only digits, so signs and decimal points are rejected. An empty
        // string is rejected too.
        if (!Regex.IsMatch(cur, "^[0-9]+$"))
        {
            Debug.LogErrorFormat("字符串格式不正确 cur -->{0}", cur);
            return;
        }

        if (!Regex.IsMatch(total, "^[0-9]+$"))
        {
            Debug.LogErrorFormat("字符串格式不正确 total -->{0}", total);
            return;
        }

        // decimal keeps precision for long digit strings. A total of "0" is rejected, and more
        // digits than decimal holds throw OverflowException.
        decimal totalNum = decimal.Parse(total);
        if (totalNum == 0)
        {
            Debug.LogErrorFormat("字符串格式不正确 total -->{0}", total);
            return;
        }
        this.Value = (float)(decimal.Parse(cur) / totalNum);
    }
    private void Update()
    {
        if (this.tweening)
        {
            this.passedTime += Time.deltaTime;
            // Each frame adds the share of the total change for that frame's time. Values above 1
            // drop to 0, and values below 0 are clamped by the setter.
            float val = this.Value + this.tweenValue * (Time.deltaTime / this.tweenTime);
            if (val > 1f)
            {
                val = 0;
            }
            this.Value = val;
            // When the time runs out, the value snaps to the exact target so that rounding across
            // frames is removed.
            if (this.passedTime >= this.tweenTime)
            {
                this.tweening = false;
                // A relative tween wraps the final snap, so a target of 1.3 ends at 0.3.
                this.Value = this.wrapTarget ? this.targetValue % 1.0f : this.targetValue;
            }
        }
    }

    void OnDestroy()
    {
        Foreground = null;
        Background = null;
    }
}
