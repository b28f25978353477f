/*
 * Runs the add-friends panel. It shows recommended players from FriendsService in seven slot
 * objects and lets the user apply to one of them, to all of them, or to a typed name. Awake caches
 * the controls and wires the buttons once. Each Init call resets the refresh cooldown, loads
 * profession icons and registers for the recommendation-update and close-window events. If the
 * service already holds recommendations, the slots are drawn at once; otherwise a request is sent
 * and the update event draws them. _CloseWnd cancels the cooldown timer and removes every event
 * registration this instance made.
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
public class AddFriendsWnd : MonoBehaviour
{

    void Awake()
    {
        m_btnbatch = transform.Find("WindowContent/middle/btn1").GetComponent<ZUIButton>();
        m_btnaddAll = transform.Find("WindowContent/middle/btn").GetComponent<ZUIButton>();
        m_inputName = transform.Find("WindowContent/tianjia/sousuo/inputName").GetComponent<ZUIInputField>();
        m_btnpreciseAdd = transform.Find("WindowContent/tianjia/sousuo/btnpreciseAdd").GetComponent<ZUIButton>();
        m_txtCD = transform.Find("WindowContent/middle/imgCD/txtCD").GetComponent<ZUIText>();
        m_imgCD = transform.Find("WindowContent/middle/imgCD").gameObject;
        // Collects the slots named imgrecommendDT1 to imgrecommendDT7, so the list holds seven
        // entries even though its initial capacity is 4.
        for (int i = 1; i < 8; i++)
        {
            GameObject go = transform.Find("WindowContent/tianjia/imglistDT/imgrecommendDT" + i).gameObject;
            m_recommendFriendList.Add(go);
        }

        // Listeners are added only here in Awake, so opening the panel again through Init does not
        // stack click handlers.
        m_btnbatch.onClick.AddListener(_OnBatch);
        m_btnaddAll.onClick.AddListener(_OnAddAll);
        m_btnpreciseAdd.onClick.AddListener(_OnPreciseAdd);
    }


    public void Init(int id)
    {
        // m_id is compared against close-window events later, so only a close aimed at this window
        // tears it down.
        m_id = id;
        m_timeId = 0;
        m_countTime = 0;
        m_imgCD.SetActive(false);
        for (int i = 0; i < m_recommendFriendList.Count; i++)
        {
            m_recommendFriendList[i].SetActive(false);
        }
        var beans = ConfigBean.getAllBean<t_jobBean>();
        if (beans != null)
        {
            for (int i = 0; i < beans.Count; i++)
            {
                // Keeps the first avatar for each job id, so duplicate t_id rows in the config do
                // not throw and do not overwrite.
                if (!m_ProfessionalIcon.ContainsKey(beans[i].t_id))
                {
                    m_ProfessionalIcon.Add(beans[i].t_id, beans[i].t_avatar);
                }
            }
            m_atlasName = beans[0].t_atlas_name;
        }
        // An empty cached list triggers a server request, and the UpdateFriendRecommended event
        // drawn below fills the slots once it arrives.
        if (FriendsService.GetInstance().GetRecList().Count < 1)
        {
            FriendsService.GetInstance().ReqFriendsRecommended();
        }
        else
        {
            _OnUpdateFriendRecommended(null);
        }
        Global.g_eventDispatcher.AddEventListener(EEventID.UpdateFriendRecommended, _OnUpdateFriendRecommended, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.CloseWnd, _CloseWnd, this);
    }

	/// <summary>
	/// Fills slot i from recommendation i and stores that entry's roleId on the slot's add button,
	/// where OnClickItem reads it back. Afterwards it hides slots from the list count up to index 3
	/// and always hides the final slot. For example, with two entries slots 0 and 1 are shown,
	/// slots 2 and 3 are hidden, and slot 6 is hidden.
	/// </summary>
	private void _OnUpdateFriendRecommended(IParam obj)
	{
        for (int i = 0; i < FriendsService.GetInstance().GetRecList().Count; i++)
        {
            m_recommendFriendList[i].SetActive(true);
            ZUIText nameText = m_recommendFriendList[i].transform.Find("txtplayerName").GetComponent<ZUIText>();
            ZUIText levelText = m_recommendFriendList[i].transform.Find("txtplayerLevel").GetComponent<ZUIText>();
            ZUIImage levelImage = m_recommendFriendList[i].transform.Find("Level_icon").GetComponent<ZUIImage>();
            ZUIImage touXiang = m_recommendFriendList[i].transform.Find("imgplayerTouXiangDT/imgplayerTouXiang").GetComponent<ZUIImage>();
            ZUIImage fasimg = m_recommendFriendList[i].transform.Find("imgplayerTouXiangDT/fashion").GetComponent<ZUIImage>();
            var data = FriendsService.GetInstance().GetRecList()[i];
            nameText.text = data.roleName;
            ChatExtend.GetInstance().SetLevelIcon2(levelImage, levelText, data.level);
            ChatExtend.GetInstance().SetHeadIcon(touXiang, data.profession, data.transLevel);
            var btnadd = m_recommendFriendList[i].transform.Find("btnadd1").gameObject;
            var listener = UGUIEventListener.Get(btnadd);
            listener.onClick = OnClickItem;
            listener.parameter = FriendsService.GetInstance().GetRecList()[i].roleId;
            // A photoFram of -1 means the entry has no frame, so the overlay image is hidden
            // instead of being assigned.
            if (data.photoFram == -1)
            {
                fasimg.gameObject.SetActive(false);
            }
            else
            {
                fasimg.gameObject.SetActive(true);
                ChatExtend.GetInstance().SetHeadFashion(fasimg, data.photoFram);
            }
        }
        for (int i = FriendsService.GetInstance().GetRecList().Count; i < 4; i++)
        {
            m_recommendFriendList[i].SetActive(false);
        }
        m_recommendFriendList[m_recommendFriendList.Count - 1].gameObject.SetActive(false);
    }
	/// <summary>
	/// The parameter was set as a roleId string in _OnUpdateFriendRecommended, which is why the
	/// cast to string holds.
	/// </summary>
	void OnClickItem(GameObject go)
    {
        UGUIEventListener listener = UGUIEventListener.Get(go);
        FriendsService.GetInstance().ReqApplyAddFriend((string)listener.parameter);
    }

    private void _OnPreciseAdd()
    {
        // An empty name sends no request and instead shows the text of language entry 114041 as a
        // tip, if that entry exists.
        if (string.IsNullOrEmpty(m_inputName.text))
        {
            var bean = ConfigBean.getBean<t_languageBean, int>(114041);
            if (bean != null)
            {
                LuaBrigde.GetInstance().ShowTip(1, bean.t_content);
            }
            return;
        }
        FriendsService.GetInstance().ReqApplyAddFriendByName(m_inputName.text);
        // The field is cleared only after the request is sent, so the next search starts empty.
        m_inputName.text = string.Empty;
    }

    /// <summary>
    /// Sends one apply request per listed player, then asks for a fresh recommendation set so the
    /// update event can redraw the slots.
    /// </summary>
    private void _OnAddAll()
    {
        for (int i = 0; i < FriendsService.GetInstance().GetRecList().Count; i++)
        {
            FriendsService.GetInstance().ReqApplyAddFriend(FriendsService.GetInstance().GetRecList()[i].roleId);
        }
        FriendsService.GetInstance().ReqFriendsRecommended();
    }

    private void _OnBatch()
    {
        // Refresh works only when the cooldown has run out. m_countTime is 0 after Init or after
        // the countdown finishes.
        if (m_countTime <= 0)
        {
            FriendsService.GetInstance().ReqFriendsRecommended();
            m_countTime = 4;
            m_imgCD.SetActive(true);
            // The returned timer id is kept so _CloseWnd can remove the timer if the panel closes
            // mid-countdown.
            m_timeId = CTimerManager.GetInstance().AddTimer(0, 1.0f, m_countTime, this, _OnCountTime);
        }
    }

    /// <summary>
    /// Each tick lowers the counter: starting from 4 the label shows 3, 2 and 1, and on reaching 0
    /// the CD image is hidden and the label cleared, which re-enables _OnBatch.
    /// </summary>
    private void _OnCountTime(IParam obj)
    {
        m_countTime--;
        if (m_countTime == 0)
        {
            m_imgCD.SetActive(false);
            m_txtCD.text = string.Empty;
        }
        else
        {
            m_txtCD.text = m_countTime.ToString();
        }
    }

    /// <summary>
    /// Returns an empty string for a job id that is not in the map.
    /// </summary>
    private string GetProfessionalIcon(int id)
    {
        if (m_ProfessionalIcon.ContainsKey(id))
        {
            return m_ProfessionalIcon[id];
        }
        return string.Empty;
    }

    void _CloseWnd(IParam obj)
    {
        StaticParam.CloseWndParam param = obj as StaticParam.CloseWndParam;
        // Close events for other windows are ignored.
        if (m_id != param.m_id)
        {
            return;
        }
        // m_timeId stays 0 until a refresh has started, so removal only happens once a timer has
        // been created.
        if (m_timeId != 0)
        {
            CTimerManager.GetInstance().RemoveId(m_timeId);
        }
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }

    ZUIButton m_btnbatch;
    ZUIButton m_btnaddAll;
    ZUIInputField m_inputName;
    ZUIButton m_btnpreciseAdd;
    int m_id;
    int m_countTime;
    ulong m_timeId;
    ZUIText m_txtCD;
    GameObject m_imgCD;
    List<GameObject> m_recommendFriendList = new List<GameObject>(4);
    Dictionary<int, string> m_ProfessionalIcon = new Dictionary<int, string>(3);
    /// <summary>
    /// Set from the first job bean in Init.
    /// </summary>
    string m_atlasName = string.Empty;
}
