/*
 * Exposes the built-in InputField under its own component menu entry, adding nothing.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("ZUI/OverSystem/ZUIInputField", 5)]
public class ZUIInputField : InputField {
}
