/*
 * Registers the standard Scrollbar under the ZUI menu without adding any behavior.
 */
using UnityEngine;

[AddComponentMenu("ZUI/OverSystem/ZUIScrollBar", 7)]
public class ZUIScrollBar : UnityEngine.UI.Scrollbar
{
}
