/*
 * Fills one row of a friend-application list from a Message.FriendData and lets the user accept or
 * refuse that single applicant. CacheComponents resolves the child widgets by path; Show reads the
 * row data and its owning ApplyListWnd from datas and fills those widgets. Each button sends a
 * one-element ReqHandleApply request to FriendsService and then asks the owning window to refresh
 * its list.
 */
using UnityEngine;
using System.Collections.Generic;
using Tower;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Data.Beans;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;
using Random = UnityEngine.Random;



public class ApplyListItem : ZUIListCellView
{
	ZUIButton m_btnagree;
	ZUIButton m_btnrefuse;
    /// <summary>
    /// Set in Show and used by the buttons to know which roleId to answer.
    /// </summary>
    Message.FriendData m_data;


    ZUIImage m_imgplayerTouXiang;
    ZUIImage m_imgplayerfashion;
    ZUIText m_txtplayerName;
    ZUIText m_txtplayerOnline;
    ZUIText m_txtplayerLevel;
    /// <summary>
    /// Despite its name, this is the level icon image that SetLevelIcon2 fills along with the level
    /// text.
    /// </summary>
    ZUIImage m_txtplayerLevelicon;
    ZUIText m_txtplayerTime;
    ApplyListWnd m_applyListWnd;
    public override void Show()
    {
        base.Show();
        // datas must hold the FriendData at index 0 and the owning ApplyListWnd at index 1; the
        // buttons call back into that window.
        m_data = datas[0] as Message.FriendData;
        m_applyListWnd = datas[1] as ApplyListWnd;
        m_txtplayerName.text = m_data.roleName;
        ChatExtend.GetInstance().SetLevelIcon2(m_txtplayerLevelicon, m_txtplayerLevel, m_data.level);
        // onlineState 1 shows the plain online label; any other value shows the grey offline
        // label. The time text is visible only when onlineState is exactly 0.
        m_txtplayerOnline.text = m_data.onlineState == 1 ? "在线" : "<color=#A9A7A0>离线</color>";
        m_txtplayerTime.gameObject.SetActive(m_data.onlineState == 0);

        ChatExtend.GetInstance().SetHeadIcon(m_imgplayerTouXiang, m_data.profession, m_data.transLevel);
        // A photoFram of -1 means no frame, so the overlay is hidden instead of being given a
        // sprite.
        if (m_data.photoFram == -1)
        {
            m_imgplayerfashion.gameObject.SetActive(false);
        }
        else 
        {
            ChatExtend.GetInstance().SetHeadFashion(m_imgplayerfashion, m_data.photoFram);
            m_imgplayerfashion.gameObject.SetActive(true);
        }
        // Listeners are cleared before being added, so repeated Show calls on the same cell leave
        // exactly one handler per button.
        m_btnagree.onClick.RemoveAllListeners();
        m_btnagree.onClick.AddListener(_OnYes);
        m_btnrefuse.onClick.RemoveAllListeners();
        m_btnrefuse.onClick.AddListener(_OnNo);
           
    }

	/// <summary>
	/// Refuses this applicant by sending a single-element list with false, then refreshes the
	/// owning window right after sending, without waiting for a server reply.
	/// </summary>
	void _OnNo ()
	{
        List<string> lists = new List<string>();
        lists.Add(m_data.roleId);
        FriendsService.GetInstance().ReqHandleApply(false, lists);
        m_applyListWnd.RefreshList();
	}

	/// <summary>
	/// Accepts this applicant with the same one-element request as _OnNo, but with true.
	/// </summary>
	void _OnYes ()
	{
        List<string> lists = new List<string>();
        lists.Add(m_data.roleId);
        FriendsService.GetInstance().ReqHandleApply(true, lists);
        m_applyListWnd.RefreshList(); 
	}

	/// <summary>
	/// Resolves every widget under Listcontent by path; Show depends on these being set before it
	/// runs.
	/// </summary>
	public override void CacheComponents ()
		{
            base.CacheComponents();
            m_btnagree = getChild("Listcontent/btnagree").GetComponent<ZUIButton>();
            m_btnrefuse = getChild("Listcontent/btnrefuse").GetComponent<ZUIButton>();

            m_imgplayerTouXiang = getChild("Listcontent/imgbatchListDT/imgplayerTouXiangDT/imgplayerTouXiang").GetComponent<ZUIImage>();
            m_imgplayerfashion = getChild("Listcontent/imgbatchListDT/imgplayerTouXiangDT/fashion").GetComponent<ZUIImage>();
            m_txtplayerName = getChild("Listcontent/imgbatchListDT/txtplayerName").GetComponent<ZUIText>();
            m_txtplayerOnline = getChild("Listcontent/imgbatchListDT/txtplayerOnline").GetComponent<ZUIText>();
            m_txtplayerLevel = getChild("Listcontent/imgbatchListDT/txtplayerLevel").GetComponent<ZUIText>();
            m_txtplayerLevelicon = getChild("Listcontent/imgbatchListDT/dianfeng_image").GetComponent<ZUIImage>();
            m_txtplayerTime = getChild("Listcontent/imgbatchListDT/txtplayerTime").GetComponent<ZUIText>();
		}

		public override void ClearComponents ()
		{
            base.ClearComponents();
		}



}
