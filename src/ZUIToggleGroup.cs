/*
 * Registers the standard ToggleGroup under the ZUI menu without adding any behavior.
 */
using UnityEngine;

[AddComponentMenu("ZUI/OverSystem/ZUIToggleGroup", 9)]
public class ZUIToggleGroup : UnityEngine.UI.ToggleGroup
{
}
