using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;
using Data.Beans;
using Tower;

/// <summary>
/// List row for one friend; Show reads datas as [0] FriendChatData, [1] int row type, [2] owning
/// FriendsWnd.
/// </summary>
public class FriendItem : ZUIListCellView
{
    private ZUIText m_txtfriendName;
    private ZUIText m_txtfriendLevel;
    private ZUIText m_txtfight;
    private ZUIText m_txtVip;
    private ZUIImage m_imghead;
    private ZUIImage m_imgKuang;
    private FriendChatData m_data;
    private FriendsWnd m_friendsWnd;
    private int m_type;
    private ZUICheckBox m_chekeBox;
    private ZUIImage m_backGround;
    private GameObject m_imgredDian;
    private ZUIProgressBar m_QinMiDuProgressBar;
    private int m_intimacyLevel;
    private float m_nextIntimacy;
    private int m_maxLevel;
    private string m_title = string.Empty;
    private string m_des = string.Empty;
    private string m_color = string.Empty;
    private ZUIImage m_levelIcon;
    private GameObject m_lixian_image;

    public FriendItem()
        : base()
    {

    }

    public override void Show()
    {
        base.Show();
        m_data = datas[0] as FriendChatData;
        m_type = (int)datas[1];
        m_friendsWnd = datas[2] as FriendsWnd;
        m_txtfriendName.text = m_data.m_friendData.roleName;
        m_txtVip.text = "v" + m_data.m_friendData.vip;
        ChatExtend.GetInstance().SetLevelIcon2(m_levelIcon, m_txtfriendLevel, m_data.m_friendData.level);

        // State 0 greys the row, while the offline image below shows for any state other than 1,
        // so other values get neither treatment consistently.
        if (m_data.m_friendData.onlineState == 0)
        {
            m_backGround.Gray = true;
        }
        else
        {
            m_backGround.Gray = false;
        }

        // The handler is attached before isOn is set, so any change notification raised by setting
        // isOn reaches this row's handler.
        m_chekeBox.OnValueChanged = this._OnValueChanged;
        if (m_friendsWnd.GetSelectRoleId() == m_data.m_friendData.roleId)
        {
            m_chekeBox.isOn = true;
        }
        else
        {
            m_chekeBox.isOn = false;
        }

        InitIntimacy(m_data.m_friendData.intimacy);

        // The unread dot shows only when chat data exists for this friend and its m_isReading flag
        // is set.
        m_imgredDian.SetActive(FriendsService.GetInstance().GetPlayerChatData(m_data.m_friendData.roleId) != null && FriendsService.GetInstance().GetPlayerChatData(m_data.m_friendData.roleId).m_isReading);

        // Maps level 1..row count onto 0..1, e.g. level 3 of 5 rows gives (3-1)/(5-1) = 0.5.
        m_QinMiDuProgressBar.Value = (float)(m_intimacyLevel - 1) / (float)(m_maxLevel - 1);
        ChatExtend.GetInstance().SetHeadIcon(m_imghead, m_data.m_friendData.profession, m_data.m_friendData.transLevel);
        if (m_data.m_friendData.photoFram > 0)
        {
            t_facadeBean item = ConfigBean.getBean<t_facadeBean, int>(m_data.m_friendData.photoFram);
            LuaUITools.SetImageSprite(m_imgKuang, item.t_icon, item.t_atlas, false, false, false);
            m_imgKuang.gameObject.SetActive(true);
        }
        else {
            m_imgKuang.gameObject.SetActive(false);
        }
        m_imghead.gameObject.OverWriteEventListener(ZUIEventType.Click, _OpenMenu);
        m_lixian_image.gameObject.SetActive(!(m_data.m_friendData.onlineState == 1));
    }

    /// <summary>
    /// Expects rows sorted by ascending t_intimacy and picks the last row whose threshold
    /// curIntimacy has reached. m_maxLevel is the row count, not the highest t_level.
    /// </summary>
    private void InitIntimacy(int curIntimacy)
    {
        List<t_qinmiBean> items = ConfigBean.getAllBean<t_qinmiBean>();
        m_maxLevel = items.Count;
        for (int i = 0; i < items.Count; i++)
        {
            if (curIntimacy < items[i].t_intimacy)
            {
                m_intimacyLevel = items[i - 1].t_level;
                t_languageBean item = ConfigBean.getBean<t_languageBean, int>(items[i - 1].t_des);
                m_title = GetColorString(items[i - 1].t_opp_title, items[i - 1].t_color);
                m_color = items[i - 1].t_color;
                if (item != null)
                {
                    m_des = item.t_content;
                }
                else {
                    // Without a language row, the raw description id is shown as text.
                    m_des = items[i - 1].t_des.ToString();
                }
                
                return;
            }
        }
        m_intimacyLevel = items[items.Count - 1].t_level;
        t_languageBean temItem = ConfigBean.getBean<t_languageBean, int>(items[items.Count - 1].t_des);
        m_title = GetColorString(items[items.Count - 1].t_opp_title, items[items.Count - 1].t_color);
        m_color = items[items.Count - 1].t_color;
        if (temItem != null)
        {
            m_des = temItem.t_content;
        }
        else
        {
            m_des = items[items.Count - 1].t_des.ToString();
        }
    }


    private void _OnValueChanged(bool obj)
    {
        // Type 2 rows never become the selection through the checkbox, and unchecking does nothing
        // for any type.
        if (m_type == 2 && obj)
        {
            return;
        }

        if (obj)
        {
            m_friendsWnd.SetSelectID(Index, m_data);
            return;
        }
        else
        {
            return;
        }
    }

    private void _OpenMenu(GameObject arg1,PointerEventData arg2)
    {
        // Selects the row first so the window's selection matches the menu's target.
        m_friendsWnd.SetSelectID(Index, m_data);
        m_friendsWnd.OpenMenu(m_data.m_friendData.roleId, m_type, m_data.m_friendData.roleName);
    }

    private void _OpenTips(GameObject arg1, PointerEventData arg2)
    {
        // Commas in the description become line breaks in the tooltip.
        string str = m_des.Replace(",", "\n");
        m_friendsWnd.OpenTips(m_intimacyLevel, m_data.m_friendData.intimacy , m_title, str);
    }

    public string GetColorString(string str, string color)
    {
        // Unity rich-text tag, e.g. ("Best", "#ff0") gives "<color=#ff0>Best</color>".
        return string.Format("<color={0}>{1}</color>", color, str);
    }
    

    public override void CacheComponents()
    {
        base.CacheComponents();
        m_backGround = getChild("BackGround").GetComponent<ZUIImage>();
        m_txtfriendName = getChild("txtName").GetComponent<ZUIText>();
        m_txtfriendLevel = getChild("Level/txtLevel").GetComponent<ZUIText>();
        m_txtVip = getChild("txtVip").GetComponent<ZUIText>();
        m_QinMiDuProgressBar = getChild("QinMiDuProgressBar").GetComponent<ZUIProgressBar>();
        // Bound once per cached cell; the handler reads the fields Show refreshes.
        m_QinMiDuProgressBar.gameObject.OverWriteEventListener(ZUIEventType.Click, _OpenTips);
        m_imghead = getChild("imgHead").GetComponent<ZUIImage>();
        m_imgKuang = getChild("imgKuang").GetComponent<ZUIImage>();
        m_imgredDian = getChild("imgred").gameObject;
        m_chekeBox = ShowObj.GetComponent<ZUICheckBox>();
        ShowObj.OverWriteEventListener(ZUIEventType.Click, _OpenMenu);
        // The level icon is optional, so m_levelIcon may stay null.
        Transform level = getChild("Level/imdf");
        if (null != level) {
            m_levelIcon = level.GetComponent<ZUIImage>();
        }
        m_lixian_image = getChild("lixian_image").gameObject;
    }

    public override void ClearComponents()
    {
        base.ClearComponents();

    }

    /// <summary>
    /// Only the unread dot is refreshed here.
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();   
        m_imgredDian.SetActive(FriendsService.GetInstance().GetPlayerChatData(m_data.m_friendData.roleId) != null && FriendsService.GetInstance().GetPlayerChatData(m_data.m_friendData.roleId).m_isReading);     
    }
}
