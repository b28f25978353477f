/*
 * Sets sourceGraphic's color to SelectColor when its title is selected and to UnselectColor when
 * it is unselected.
 */
using UnityEngine;

public class ZUITitleChangeColorExtend : ZUITableTitleExtend
{
    public UnityEngine.UI.Graphic sourceGraphic;
    public Color SelectColor = Color.gray;
    public Color UnselectColor = Color.white;

    public override void OnSelected()
    {
        base.OnSelected();
        // sourceGraphic must be assigned. There is no fallback.
        sourceGraphic.color = SelectColor;
    }

    public override void OnUnselected()
    {
        base.OnUnselected();
        sourceGraphic.color = UnselectColor;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        sourceGraphic = null;
    }
}
