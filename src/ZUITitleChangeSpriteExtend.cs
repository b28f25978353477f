/*
 * Sets sourceImage's sprite to SelectedSprite when its title is selected and to UnSelectSprite
 * when it is unselected.
 */
using UnityEngine;

public class ZUITitleChangeSpriteExtend : ZUITableTitleExtend
{
    public UnityEngine.UI.Image sourceImage;
    public Sprite SelectedSprite;
    public Sprite UnSelectSprite;

    public override void OnSelected()
    {
        base.OnSelected();
        // sourceImage must be assigned. There is no fallback.
        sourceImage.sprite = SelectedSprite;
    }

    public override void OnUnselected()
    {
        base.OnUnselected();
        sourceImage.sprite = UnSelectSprite;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        SelectedSprite = null;
        UnSelectSprite = null;
    }
}
