/*
 * Treats the entries of objs as alternative views. ShowOne activates one view by index or name and
 * deactivates the rest, and ShowNothing deactivates all. ShowSome only activates the listed
 * indices and leaves every other view as it was.
 */
using UnityEngine;

/// <summary>
/// 通过此组件可以切换在同一层级展示的GameObjet
/// </summary>
public class ZUIViewSwitcher : MonoBehaviour
{
    /// <summary>
    /// 为了能够监听到，用数组
    /// </summary>
    public GameObject[] objs;

    /// <summary>
    /// 仅显示一个view
    /// </summary>
    /// <param name="index"></param>
    public void ShowOne(int index)
    {
        if (objs == null)
        {
            return;
        }
        // An out-of-range index returns before any change, so the views shown now stay as they
        // are.
        if (index >= objs.Length || index < 0)
        {
            return;
        }
        for (int i = 0; i < objs.Length; i++)
        {
            objs[i].SetActive(i == index);
        }
    }

    public void ShowOne(string name)
    {
        if (objs == null)
        {
            return;
        }
        for (int i = 0; i < objs.Length; i++)
        {
            // Every entry whose name matches is shown, so duplicate names show several views and a
            // name that matches none hides them all.
            objs[i].SetActive(objs[i].name == name);
        }
    }

    /// <summary>
    /// 全部view不显示
    /// </summary>
    public void ShowNothing()
    {
        if (objs == null)
        {
            return;
        }
        for (int i = 0; i < objs.Length; i++)
        {
            objs[i].SetActive(false);
        }
    }

    /// <summary>
    /// 显示部分view
    /// </summary>
    /// <param name="idxs"></param>
    public void ShowSome(params int[] idxs)
    {
        if (objs == null)
        {
            return;
        }
        for (int i = 0; i < objs.Length; i++)
        {
            foreach (var j in idxs)
            {
                if (j == i)
                {
                    // Indices outside the array and repeated indices have no extra effect; nothing
                    // is deactivated here.
                    if (j >= 0 && j < objs.Length)
                    {
                        objs[i].SetActive(true);
                        break;
                    }
                }
            }
        }
    }

    void OnDestroy()
    {
        objs = null;
    }
}
