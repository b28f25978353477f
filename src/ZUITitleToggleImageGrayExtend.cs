/*
 * Switches a ZUIImage's Gray flag when its title is selected or unselected.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUITitleToggleImageGrayExtend : ZUITableTitleExtend
{
    public ZUIImage SourceImage;
    public bool GrayWhenDisable = true;

    protected override void Awake()
    {      
        base.Awake();
        if (SourceImage == null)
        {
            // With no image assigned, the ZUIImage on this object is used.
            SourceImage = GetComponent<ZUIImage>();
        }
    }

    public override void OnSelected()
    {
        base.OnSelected();
        // With GrayWhenDisable true, the image is in color while selected and gray while
        // unselected. With it false, the pattern is reversed.
        SourceImage.Gray = !GrayWhenDisable;
    }

    public override void OnUnselected()
    {
        base.OnUnselected();
        SourceImage.Gray = GrayWhenDisable;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        SourceImage = null;
    }
}
