/*
 * A Toggle that plays the click sound after the base click handling.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[AddComponentMenu("ZUI/OverSystem/ZUIToggle", 8)]
public class ZUIToggle : UnityEngine.UI.Toggle
{
    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        // The sound plays even if the base did not change the toggle.
        UISoundPlayOption.PlaySound(gameObject, "snd_ui_click");
    }
}
