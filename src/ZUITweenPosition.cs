/*
 * Moves the local position from from to to, on the Graphic's RectTransform when there is one and
 * otherwise on the Transform.
 */
using UnityEngine;

public class ZUITweenPosition : ZUITween
{
    public Vector3 from = new Vector3();
    public Vector3 to = new Vector3();

    public bool UseTargetPosition;

    public GameObject FromPositionTarget;
    public GameObject ToPositionTarget;

    private Vector3 pos = new Vector3();

    protected override void Awake()
    {
        base.Awake();

        // With UseTargetPosition the ends are copied once, in Awake, from the two marker objects'
        // local positions; later movement of the markers is not followed.
        if (UseTargetPosition)
        {
            from = FromPositionTarget.transform.localPosition;
            to = ToPositionTarget.transform.localPosition;
        }
    }

    protected override void OnFinish()
    {
        started = false;
        if (target != null)
        {
            target.rectTransform.localPosition = to;
        }
        else
        {
            transform.localPosition = to;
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
        if (target != null)
        {
            target.rectTransform.localPosition = new Vector3(from.x, from.y, from.z);
        }
        else
        {
            transform.localPosition = new Vector3(from.x, from.y, from.z);
        }
    }

    protected override void UpdateTarget(float value)
    {
        // For example, from (0,0,0) to (100,0,0) with value/Duration at 0.25 gives (25,0,0).
        pos = (to - from) * (value / Duration) + from;
        if(target != null)
        {
            target.rectTransform.localPosition = new Vector3(pos.x, pos.y, pos.z);
        }
        else
        {
            transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
        }
    }
}
