/*
 * Registers ScrollRect under the ZUI menu. Its OnBeginDrag override only calls the base.
 */
using UnityEngine;

[AddComponentMenu("ZUI/OverSystem/ZUIScrollRect", 8)]
public class ZUIScrollRect : UnityEngine.UI.ScrollRect
{
    public override void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
    }
}
