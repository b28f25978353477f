/*
 * Scales the object by blending local scale from from to to, on the Graphic's RectTransform or
 * else the Transform. Both ends default to (1,1,1).
 */
using UnityEngine;

public class ZUITweenScale : ZUITween
{
    public Vector3 from = new Vector3(1, 1, 1);
    public Vector3 to = new Vector3(1, 1, 1);

    private Vector3 scale = new Vector3(1, 1, 1);
    protected override void UpdateTarget(float value)
    {
        // Example: from (1,1,1) to (2,2,2) with value/Duration at 0.5 gives (1.5,1.5,1.5).
        scale = (to - from) * (value / Duration) + from;
        if(target != null)
        {
            target.rectTransform.localScale = scale;
        }
        else
        {
            transform.localScale = scale;
        }
    }

    protected override void OnFinish()
    {
        started = false;
        if(target != null)
        {
            target.rectTransform.localScale = to;
        }
        else
        {
            transform.localScale = to;
        }
        
        if (OnComplete != null) OnComplete();
    }

    public override void Reverse()
    {
        Vector3 temp = from;
        from = to;
        to = temp;
    }

    public override void Begin()
    {
        base.Begin();
        Reset();
        started = true;
        if(target != null)
        {
            target.rectTransform.localScale = from;
        }
        else
        {
            transform.localScale = from;
        }
    }
}
