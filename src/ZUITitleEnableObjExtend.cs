/*
 * Sets one object's active state when its title is selected or unselected. The state flips
 * according to EnableWhenSelect.
 */
using UnityEngine;

public class ZUITitleEnableObjExtend : ZUITableTitleExtend
{
    public GameObject go;

    public bool EnableWhenSelect = true;

    protected override void Awake()
    {
        base.Awake();
        if (go == null)
        {
            // With no target assigned, this component's own object is used.
            go = gameObject;
        }
    }

    public override void OnSelected()
    {
        base.OnSelected();
        // With EnableWhenSelect true, the object is shown while selected. With it false, the
        // object is hidden while selected.
        go.SetActive(EnableWhenSelect);
    }

    public override void OnUnselected()
    {
        base.OnUnselected();
        go.SetActive(!EnableWhenSelect);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        go = null;
    }
}
