/*
 * Rotates the object by blending Euler angles from from to to. The result is applied as local
 * rotation to the Graphic's RectTransform or else the Transform.
 */
using UnityEngine;

public class ZUITweenRotation : ZUITween
{
    public Vector3 from = new Vector3();
    public Vector3 to = new Vector3();

    private Vector3 rotate = new Vector3();

    protected override void OnFinish()
    {
        started = false;
        if(target != null)
        {
            target.rectTransform.localRotation = Quaternion.Euler(to);
        }
        else
        {
            transform.localRotation = Quaternion.Euler(to);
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
            target.rectTransform.localRotation = Quaternion.Euler(from);
        }
        else
        {
            transform.localRotation = Quaternion.Euler(from);
        }
        
    }

    protected override void UpdateTarget(float value)
    {
        // Angles are blended per component before conversion. From 0 to 360 on z therefore turns a
        // full circle instead of staying put.
        rotate = (to - from) * (value / Duration) + from;
        if(target != null)
        {
            target.rectTransform.localRotation = Quaternion.Euler(rotate);
        }
        else
        {
            transform.localRotation = Quaternion.Euler(rotate);
        }
    }
}
