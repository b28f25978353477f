using UnityEngine.UI;

/// <summary>
/// Mask on a list whose content can move to another owner. The stencil a Mask applies is only
/// rebuilt when the Mask is enabled, so ActiveChange re-enables it to mask the new owner's children.
/// </summary>
public class MaskEx : Mask
{
    public void ActiveChange()
    {
        enabled = false;
        enabled = true;
    }
}
