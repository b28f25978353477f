/*
 * Keeps the number of switched-on checkboxes in a group between MinOnLen and MaxOnLen. Member
 * boxes register in Awake and call NotifyBoxChange from their isOn setter after changing state.
 * The group then switches another box off, reverts the change and rejects it, or accepts it.
 * OnEnable clamps the limits and forces boxes off or on, in list order, until the count fits.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

[DisallowMultipleComponent]
public class ZUICheckBoxGroup :MonoBehaviour{
    [Header("MaxOnLen必须大于等于MinOnLen")]
    public int MaxOnLen = 1;//嘴多多少个打开
    public int MinOnLen = 0;//至少有多少个
    public bool CanOverWirte = true;//超出打开是否关闭其他的

    private List<ZUICheckBox> boxList = new List<ZUICheckBox>();

    public Action<ZUICheckBox,bool> OnValueChanged;

    void OnEnable()
    {
        MinOnLen = Mathf.Max(0, MinOnLen);
        if (MaxOnLen < MinOnLen)
            MaxOnLen = MinOnLen;
        int i=0;
        // Each box switched off here re-enters NotifyBoxChange, which accepts it because the count
        // stays at or above MinOnLen; the index guard ends the loop once every box has been tried.
        while (GetOnBoxLen() > MaxOnLen)
        {
            if (i >= boxList.Count)
                break;
            boxList[i].isOn = false;
            ++i;
        }
        i = 0;
        while (GetOnBoxLen() < MinOnLen)
        {
            if (i >= boxList.Count)
                break;
            boxList[i].isOn = true;
            ++i;
        }
    }

    internal bool NotifyBoxChange(ZUICheckBox box) {
        if (box.isOn)
        {
            // The box is already on when this runs, so a count above the maximum means it has just
            // been exceeded. With CanOverWirte, the first other box that is on gets switched off.
            // Otherwise the new box is reverted, and false suppresses both value-changed
            // callbacks.
            if(GetOnBoxLen() > MaxOnLen)
            {
                if (CanOverWirte)
                {
                    foreach (var item in boxList)
                    {
                        if (item != box && item.isOn)
                        {
                            item.isOn = false;
                            break;
                        }
                    }
                }
                else
                {
                    box.isOn = false;
                    return false;
                }
            }
        }
        else {
            if(GetOnBoxLen() < MinOnLen)
            {
                box.isOn = true;
                return false;
            }
        }
        return true;
    }

    public void AddCheckBox(ZUICheckBox checkBox) {
        if (boxList.Contains(checkBox)) return;
        // Clearing Group first lets isOn = false skip NotifyBoxChange, so every box joins switched
        // off whatever its earlier state.
        checkBox.Group = null;
        checkBox.isOn = false;//加入时group设置无效，强制设置
        checkBox.Group = this;
        boxList.Add(checkBox);
    }

    public int GetOnBoxLen() {
        int c = 0;
        foreach (var item in boxList) {
            if (item.isOn) ++c;
        }
        return c;
    }

    public int GetOffBoxLen() {
        return boxList.Count - GetOnBoxLen();
    }

    public void checkAll() {
        foreach (var item in boxList) {
            item.isOn = true;
        }
    }

    public void UncheckAll() {
        foreach (var item in boxList) {
            item.isOn = false;
        }
    }

    public List<ZUICheckBox>  getAllChecked()
    {
        var temp = new List<ZUICheckBox>();
        foreach (var item in boxList) {
            if (item.isOn)temp.Add (item);
        }
        return temp;
    }

    public ZUICheckBox[] GetAllCheckedArr() {//方便lua调用
        return getAllChecked().ToArray();
    }
}
