/*
 * Blends the Graphic's color channel by channel, alpha included, from from to to.
 */
using UnityEngine;

public class ZUITweenColor : ZUITween
{
    public Color from = new Color(1, 1, 1, 1);
    public Color to = new Color(1, 1, 1, 1);

    private Color color = new Color(1, 1, 1, 1);

    public override void Reverse()
    {
        Color temp = from;
        from = to;
        to = temp;
    }

    public override void Begin()
    {
        base.Begin();
        Reset();
        started = true;
        // Uses target directly, so the object must carry a Graphic.
        target.color = from;
    }

    protected override void OnFinish()
    {
        started = false;
        target.color = to;
        if (OnComplete != null) OnComplete();
    }

    protected override void UpdateTarget(float value)
    {
        color = (to - from) * (value / Duration) + from;
        target.color = color;
    }
}
