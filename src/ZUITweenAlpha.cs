/*
 * Fades a whole object by driving a CanvasGroup's alpha from from to to, adding a CanvasGroup if
 * the object has none.
 */
using UnityEngine;

public class ZUITweenAlpha : ZUITween
{
    public float from = 0.0f;  
    public float to = 1.0f;

    private CanvasGroup group;

    protected override void Awake()
    {
        base.Awake();
        group = GetComponent<CanvasGroup>();
        if(group == null)
        {
            group = gameObject.AddComponent<CanvasGroup>();
        }
    }

    public override void Reverse()
    {
        float temp = from;
        from = to;
        to = temp;
    }

    public override void Begin()
    {
        base.Begin();
        Reset();
        started = true;
        // Covers Begin being called before Awake has run.
        if(group == null)
        {
            group = GetComponent<CanvasGroup>();
            if(group == null)
            {
                group = gameObject.AddComponent<CanvasGroup>();
            }    
        }
        group.alpha = from;
    }

    protected override void OnFinish()
    {
        started = false;
        group.alpha = to;
        if (OnComplete != null) OnComplete();
    }

    protected override void UpdateTarget(float value)
    {
        // value arrives in seconds; dividing by Duration gives the eased fraction. For example,
        // 0.5 between 0 and 1 gives alpha 0.5.
        group.alpha = (to - from) * (value / Duration) + from;
    }
}
