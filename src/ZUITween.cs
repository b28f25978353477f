/*
 * Abstract base for tweens that advance in FixedUpdate. Subclass Begin methods reset the clock and
 * set started. Each fixed step adds fixedDeltaTime, waits out delayTime, eases the elapsed
 * fraction, and passes it to UpdateTarget in seconds. Once Duration plus the delay has passed,
 * Finish calls the subclass OnFinish, which applies the end value and invokes OnComplete. target
 * is the Graphic on the same object, and the transform subclasses use the plain Transform when it
 * is missing.
 */
using UnityEngine;
using UnityEngine.UI;
public abstract class ZUITween : MonoBehaviour {
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut
    };
    public float Duration = 0.25f;
    protected float flowedTime;
    protected Graphic target;
    protected bool started = false;
    protected float delayTime = 0.0f;
    public bool StartOnStart = false;

    public delegate void OnTweenComplete();

    public OnTweenComplete OnComplete;

    public Method method = Method.Linear;

    protected virtual void Awake()
    {
        target = this.gameObject.GetComponent<Graphic>();
    }

    /// <summary>
    /// With StartOnStart the tween restarts from the beginning every time the object is enabled,
    /// not only the first time.
    /// </summary>
    protected void OnEnable()
    {
        if (StartOnStart)
        {
            Reset();
            Begin();
        }
    }

    public void SetDelay(float delay)
    {
        delayTime = delay;
    }

    /// <summary>
    /// Does nothing unless running, so OnComplete fires once per run.
    /// </summary>
    public void Finish()
    {
        if (started)
        {
            OnFinish();
        }
    }

    public void Reset()
    {
        flowedTime = 0;
        started = false;
    }

    /// <summary>
    /// Also true before the first Begin.
    /// </summary>
    public bool IsFinished()
    {
        return !started;
    }

    public virtual void Begin()
    {
        if (target == null)
            target = this.gameObject.GetComponent<Graphic>();
    }

    /// <summary>
    /// The time includes the delay. ZUITweenQueue uses this to start a tween partway through.
    /// </summary>
    public void SetTime(float time)
    {
        flowedTime = time;
    }

    public abstract void Reverse();

    protected void FixedUpdate()
    {
        if (started)
        {
            flowedTime += Time.fixedDeltaTime;

            if (flowedTime < delayTime)
            {
                return;
            }
            // The eases work on the fraction of Duration elapsed after the delay; the eased
            // fraction goes on in seconds, which subclasses divide by Duration.
            float value = Mathf.Max(0, flowedTime - delayTime) / Duration;
            if (method == Method.EaseIn)
            {
                // Example: at fraction 0.5 this gives 1 − sin(π/4) ≈ 0.293, so motion is slow at
                // the start.
                value = 1.0f - Mathf.Sin(0.5f * Mathf.PI * (1.0f - value));
            }
            else if (method == Method.EaseOut)
            {
                // Halfway gives sin(π/4) ≈ 0.707.
                value = Mathf.Sin(0.5f * Mathf.PI * value);
            }
            else if (method == Method.EaseInOut)
            {
                // The subtracted sine term is zero at 0, 0.5 and 1. At 0.25 the value is 0.25 −
                // 1/(2π) ≈ 0.091.
                value = value - Mathf.Sin(value * 2f * Mathf.PI) / (2f * Mathf.PI);
            }
            // The final step does no interpolation; OnFinish sets the exact end value instead.
            if (flowedTime >= Duration + delayTime)
            {
                Finish();
            }
            else
            {
                UpdateTarget(value * Duration);
            }
        }
    }

    public void OnDestroy()
    {
        started = false;
        target = null;
        // Dropping OnComplete here releases chained callbacks to other objects along with this
        // component.
        OnComplete = null;
    }

    protected abstract void OnFinish();

    protected abstract void UpdateTarget(float value);
}
