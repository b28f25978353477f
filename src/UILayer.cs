/*
 * Lists the UI layers. The window manager creates one canvas child for each value in value order,
 * so later layers draw over earlier ones. UILayerCompare lets dictionaries keyed by UILayer
 * compare and hash by the integer value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.UI;

/// <summary>
/// 界面层级
/// </summary>
public enum UILayer
{
    None,
    Effect,
    Hold,
    HUD,
    Popup,
    Popup2,
    Guide,
    Loading,
    Notice
}

/// <summary>
/// 比较器
/// </summary>
public class UILayerCompare : IEqualityComparer<UILayer>
{
    public bool Equals(UILayer x, UILayer y)
    {
        return x == y;
    }

    public int GetHashCode(UILayer obj)
    {
        return (int)obj;
    }
}
