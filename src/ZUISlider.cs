/*
 * Registers the standard Slider under the ZUI menu without adding any behavior.
 */
using UnityEngine;

[AddComponentMenu("ZUI/OverSystem/ZUISlider", 6)]
public class ZUISlider : UnityEngine.UI.Slider
{
}
