/*
 * Scales a transform to selecetScale when its title is selected and to unSelecetScale when it is
 * unselected.
 */
using UnityEngine;

public class ZUITitleScaleObjExtend : ZUITableTitleExtend
{
    public Transform target;
    public Vector3 selecetScale = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 unSelecetScale = Vector3.one;

    protected override void Awake()
    {
        base.Awake();
        if (target == null)
        {
            // With no target assigned, this object's own transform is used.
            target = transform;
        }
    }

    public override void OnSelected()
    {
        base.OnSelected();
        target.localScale = selecetScale;
    }

    public override void OnUnselected()
    {
        base.OnUnselected();
        target.localScale = unSelecetScale;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        target = null;
    }
}
