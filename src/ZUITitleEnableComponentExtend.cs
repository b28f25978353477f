/*
 * Enables selectEnableComponent and disables unselectEnableComponent when its title is selected,
 * and the reverse when it is unselected.
 */
using UnityEngine;

public class ZUITitleEnableComponentExtend : ZUITableTitleExtend
{
    public MonoBehaviour selectEnableComponent;

    public MonoBehaviour unselectEnableComponent;

    public override void OnSelected()
    {
        base.OnSelected();

        // Unassigned or destroyed components fail Unity's bool check and are skipped.
        if (selectEnableComponent)
        {
            selectEnableComponent.enabled = true;
        }

        if (unselectEnableComponent)
        {
            unselectEnableComponent.enabled = false;
        }
    }

    public override void OnUnselected()
    {
        base.OnUnselected();

        if (selectEnableComponent)
        {
            selectEnableComponent.enabled = false;
        }

        if (unselectEnableComponent)
        {
            unselectEnableComponent.enabled = true;
        }
    }
}
