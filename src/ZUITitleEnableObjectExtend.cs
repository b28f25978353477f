/*
 * Activates selectEnableObj and deactivates unselectEnableObj when its title is selected, and the
 * reverse when it is unselected.
 */
using UnityEngine;

public class ZUITitleEnableObjectExtend : ZUITableTitleExtend
{
    public GameObject selectEnableObj;

    public GameObject unselectEnableObj;

    public override void OnSelected()
    {
        base.OnSelected();

        // Unassigned or destroyed objects fail Unity's bool check and are skipped.
        if (selectEnableObj)
        {
            selectEnableObj.SetActive(true);
        }

        if (unselectEnableObj)
        {
            unselectEnableObj.SetActive(false);
        }
    }

    public override void OnUnselected()
    {
        base.OnUnselected();

        if (selectEnableObj)
        {
            selectEnableObj.SetActive(false);
        }

        if (unselectEnableObj)
        {
            unselectEnableObj.SetActive(true);
        }
    }
}
