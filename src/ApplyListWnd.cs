/*
 * Lists the pending friend applications held by FriendsService and lets the player accept or
 * reject all of them at once. Awake caches the list, the item template and both buttons. Init then
 * records the window id, builds the job-to-avatar map and the atlas name, and fills the list, so
 * Awake must run first. Each cell receives its apply entry and this window, which answers the icon
 * lookups. Both bulk buttons send every listed role id in one request, then rebuild the list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System.Collections.Generic;
using Tower;
using Data.Beans;

public class ApplyListWnd : MonoBehaviour
{
    /// <summary>
    /// 好友列表
    /// </summary>
    private ZUIList m_friendList;

    /// <summary>
    /// item预制
    /// </summary>
    private GameObject m_Prefab;

    /// <summary>
    /// 同意按钮
    /// </summary>
    private ZUIButton m_btnagreeAll;

    /// <summary>
    /// 拒绝按钮
    /// </summary>
    private ZUIButton m_btnrefuseAll;

    /// <summary>
    /// Window id given to Init, and -1 until then. _CloseWnd compares close events against it.
    /// </summary>
    private int m_id = -1;

    /// <summary>
    /// Maps a job id to its avatar sprite name. For a duplicate id the first entry is kept.
    /// </summary>
    Dictionary<int, string> m_ProfessionalIcon = new Dictionary<int, string>(3);
    private string m_atlasName = string.Empty;

    /// <summary>
    /// 一键同意处理
    /// </summary>
    private void _OnYes()
    {
        if (FriendsService.GetInstance().GetApplyList().Count == 0)
        {
            return;
        }

        // Gathers every applicant's role id so that one request answers the whole list.
        List<string> tmpRoleIDList = new List<string>();
        for (int i = 0; i < FriendsService.GetInstance().GetApplyList().Count; i++)
        {
            tmpRoleIDList.Add(FriendsService.GetInstance().GetApplyList()[i].roleId);
        }
        FriendsService.GetInstance().ReqHandleApply(true, tmpRoleIDList);
        RefreshList();
    }

    /// <summary>
    /// 一键拒绝处理
    /// </summary>
    private void _OnNo()
    {
        if (FriendsService.GetInstance().GetApplyList().Count == 0)
        {
            return;
        }

        List<string> tmpRoleIDList = new List<string>();

        for (int i = 0; i < FriendsService.GetInstance().GetApplyList().Count; i++)
        {
            tmpRoleIDList.Add(FriendsService.GetInstance().GetApplyList()[i].roleId);
        }
        FriendsService.GetInstance().ReqHandleApply(false, tmpRoleIDList);
        RefreshList();
    }

    void Awake()
    {
        m_Prefab = transform.Find("WindowContent/shengqing/friendList/Content/Prefab").gameObject;
        m_friendList = transform.Find("WindowContent/shengqing/friendList").GetComponent<ZUIList>();
        m_btnagreeAll = transform.Find("WindowContent/middle/btn").GetComponent<ZUIButton>();
        m_btnrefuseAll = transform.Find("WindowContent/middle/btn1").GetComponent<ZUIButton>();

        // Clearing first keeps exactly one handler per button even if listeners were already
        // attached.
        m_btnagreeAll.onClick.RemoveAllListeners();
        m_btnagreeAll.onClick.AddListener(_OnYes);

        m_btnrefuseAll.onClick.RemoveAllListeners();
        m_btnrefuseAll.onClick.AddListener(_OnNo);

        // The template stays hidden and only serves as the prefab passed to AddCell in
        // RefreshList.
        m_Prefab.SetActive(false);
    }

    public void Init(int id)
    {
        m_id = id;
        // Registered with this object as owner, so _CloseWnd can remove it, and any other listener
        // of this object, in one call.
        Global.g_eventDispatcher.AddEventListener(EEventID.CloseWnd, _CloseWnd, this);
        List<t_jobBean> tmpJobList = ConfigBean.getAllBean<t_jobBean>();
        if (tmpJobList != null)
        {
            for (int i = 0; i < tmpJobList.Count; i++)
            {
                if (!m_ProfessionalIcon.ContainsKey(tmpJobList[i].t_id))
                {
                    m_ProfessionalIcon.Add(tmpJobList[i].t_id, tmpJobList[i].t_avatar);
                }
            }

            // Only the first job's atlas name is kept, and GetAtlasName returns it for every
            // avatar.
            m_atlasName = tmpJobList[0].t_atlas_name;
        }
        RefreshList();
    }

    /// <summary>
    /// 刷新列表
    /// </summary>
    public void RefreshList()
    {
        // Clears all cells and re-adds one per current application, so the list mirrors
        // FriendsService at the moment of the call.
        m_friendList.Reset();
        for (int i = 0; i < FriendsService.GetInstance().GetApplyList().Count; i++)
        {
            m_friendList.AddCell<ApplyListItem>(this.m_Prefab, FriendsService.GetInstance().GetApplyList()[i], this);
        }
        m_friendList.Reposition();
    }

    public string GetProfessionalIcon(int id)
    {
        if (m_ProfessionalIcon.ContainsKey(id))
        {
            return m_ProfessionalIcon[id];
        }

        return string.Empty;
    }

    public string GetAtlasName()
    {
        return this.m_atlasName;
    }

    /// <summary>
    /// 关闭当前窗体
    /// </summary>
    private void _CloseWnd(IParam obj)
    {
        StaticParam.CloseWndParam pms = obj as StaticParam.CloseWndParam;
        // Close events for other windows are ignored. Only a matching id detaches this window's
        // listeners.
        if (this.m_id != pms.m_id)
        {
            return;
        }

        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }
}
