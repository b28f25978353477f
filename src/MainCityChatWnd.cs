/*
 * Drives a compact chat preview on the main city screen. Init caches the child widgets, subscribes
 * to chat, voice-playback and removal events, and replays the messages already held for all
 * channels. Each incoming message trims the list to a short window, has its args shortened through
 * s_eventArgs, and is added as a system, text or voice cell. The new cell's height is measured by
 * writing the same text into a hidden template component and reading its preferred height. The
 * list is then repositioned and scrolled to the newest cell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Data.Beans;
using Tower;
using Tower.Magic;
using UnityEngine.UI;

public class MainCityChatWnd : MonoBehaviour {
    /// <summary>
    /// Separate 16-slot args cache for this window. The ids written into the text only mean
    /// something against this cache.
    /// </summary>
    public static ChatWndEventArgs		s_eventArgs = new ChatWndEventArgs(16);
	
	/// <summary>
	/// Scrolling list of preview rows. Each row is a cell created from m_wordChat, m_voiceChat or
	/// m_texsystembiaoqian.
	/// </summary>
	private ZUIList m_imgTalkList;
	private List<string> m_channel = new List<string>(6);
	
    private GameObject m_wordChat;
    private GameObject m_voiceChat;
	private GameObject m_texsystembiaoqian;

	private ZUIRichTextNew m_tmpTxt;
	private RectTransform m_tmpTxtTransform;
	private ZUIText m_txttemp;
	/// <summary>
	/// Extra height added to text cells, initialized to zero.
	/// </summary>
	private float m_bubbleOffset = 0f;
	public ZUIText m_tempTxt;
	private ZUIRichTextNew m_xitongtxt;
	private RectTransform m_xitongtxtTransform;

	private string m_selectedRoleID;
	private string m_selectedRoleName;
    
    private ZUIText m_name;
    private RectTransform m_imgWorld;
    private RectTransform m_imgyuyin;

    private string m_chatBubbleAtlasName = string.Empty;
    private Dictionary<int, string> m_BubbleIcon = new Dictionary<int, string>();
	private Vector2 m_txtVoiceStartSizeDalta;

	/// <summary>
	/// Before each add, a list with more than this many cells loses its first one. With 5, the list
	/// settles at 6 cells: 6, remove to 5, add back to 6.
	/// </summary>
	private int m_maxInfoLen = 5;
	private string m_strOffset = "　　　　　　　　　　";
    
    public virtual void Init()
    {
        // These lookups are cached and skipped on later calls, except m_name and the two badge
        // transforms, which are found again each time.
        if (m_imgTalkList == null)
		{
	        m_imgTalkList = transform.Find("WindowContent/Liaotian/Liaotiankuang/imgtalklist").GetComponent<ZUIList>();
		}
        //不显示头尾图片
        m_imgTalkList.ToggleMaskAndScroll(false,true);

		if (m_wordChat == null) {
						m_wordChat = transform.Find ("WindowContent/Liaotian/Liaotiankuang/wordchat").gameObject;
						m_wordChat.gameObject.SetActive (false);
				}

		if (m_voiceChat == null) {
						m_voiceChat = transform.Find ("WindowContent/Liaotian/Liaotiankuang/voicechat").gameObject;
				}

		if (m_texsystembiaoqian == null) {
						m_texsystembiaoqian = transform.Find ("WindowContent/Liaotian/Liaotiankuang/texsystembiaoqian").gameObject;
						m_texsystembiaoqian.gameObject.SetActive (false);
				}

		if (m_tmpTxt == null) {
						m_tmpTxt = transform.Find ("WindowContent/Liaotian/Liaotiankuang/txt").GetComponent<ZUIRichTextNew> ();
		}

		m_name = transform.Find ("WindowContent/Liaotian/Liaotiankuang/voicechat/txtwenben").GetComponent<ZUIText> ();
		m_imgWorld = transform.Find ("WindowContent/Liaotian/Liaotiankuang/voicechat/imgWorld").GetComponent<RectTransform> ();
		m_imgyuyin = transform.Find ("WindowContent/Liaotian/Liaotiankuang/voicechat/imgyuyin").GetComponent<RectTransform> ();

		if (m_xitongtxt == null) {
						m_xitongtxt = transform.Find ("WindowContent/Liaotian/Liaotiankuang/xitongtxt").GetComponent<ZUIRichTextNew> ();
						m_xitongtxtTransform = m_xitongtxt.GetComponent<RectTransform> ();
				}

		if (m_txttemp == null) {
						m_txttemp = transform.Find ("WindowContent/Liaotian/Liaotiankuang/txttemp").GetComponent<ZUIText> ();
						m_txttemp.gameObject.SetActive (false);
						m_txtVoiceStartSizeDalta = m_txttemp.rectTransform.sizeDelta;
				}
        
        m_tmpTxtTransform = m_tmpTxt.GetComponent<RectTransform>();

		// Listeners are registered against this object so that _OnRemoveEvent can remove them all
		// at once.
		Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.ChatMsgReceive, _OnChatMsgReceive, this);
		Global.g_eventDispatcher.AddEventListener(EEventID.PlayVoice, _UpdateVoice, this);
		Global.g_eventDispatcher.AddEventListener(EEventID.RemoveMsgEvent, _OnRemoveEvent, this);

				// Existing messages go through the same handler as live ones. A null list ends
				// Init early.
				var channelChatList = ChatService.GetInstance ().GetMsgList (EChannelType.All);

				if(channelChatList == null)
				{
					return;
				}

				for(int i = 0; i < channelChatList.Count; i ++)
				{
					_OnChatMsgReceive(channelChatList[i]);
				}
    }

	private void _UpdateVoice(IParam obj)
	{
		m_imgTalkList.RefreshView ();
	}

    private void _OnChatMsgReceive(IParam param)
    {
        var msg = param as CChatParam;

        if (m_imgTalkList.GetCellLength() > m_maxInfoLen)
        {
            m_imgTalkList.RemoveCellAt(0);
        }

		// Args values are replaced by ids from s_eventArgs before any layout, so the measured text
		// is the text passed to the cell.
		string contentStr = s_eventArgs.filterRichTextArgs(msg.m_chatData.strContent);
		// System messages, and guild messages whose sender id is "-1", share one layout. A prefix
		// is computed by ChatExtend from the badge width plus 1 and m_name's text settings, then
		// prepended to the content.
		if (msg.m_chatData.channel == (int)EChannelType.System)
		{
			var vector2 = Vector2.one;
			vector2.Set(1 + m_imgWorld.sizeDelta.x, 0);
			
			var placeholder = ChatExtend.GetInstance().CalculatePlaceholder(vector2.x, m_name.pixelsPerUnit, m_name.GetGenerationSettings(vector2), m_name.cachedTextGenerator, m_name.fontSize);

			m_imgTalkList.AddCell<ChatSystemItem>(m_texsystembiaoqian, new object[] {
				string.Format("{0}{1}", placeholder, contentStr), 
				this, 
				true,
				msg.m_chatData.senderId,
				msg.m_chatData.isRichText
			});
			// The hidden m_xitongtxt gets the same string and is marked dirty so its preferred
			// height reflects it. That height plus 3.3 sizes the cell just added, which sits at
			// the last index.
			m_xitongtxt.text = string.Format("{0}{1}", placeholder, contentStr);
			m_xitongtxt.SetZUIRichTextDirty ();
						m_imgTalkList.SetCellSize(m_imgTalkList.GetCellLength() - 1, -1, m_xitongtxt.preferredHeight + 3.3f/*minumHeight*/);
		} 
		else if (msg.m_chatData.channel == (int)EChannelType.Guild && msg.m_chatData.senderId == "-1")
		{
			var vector2 = Vector2.one;
			vector2.Set(1 + m_imgWorld.sizeDelta.x, 0);
			
			var placeholder = ChatExtend.GetInstance().CalculatePlaceholder(vector2.x, m_name.pixelsPerUnit, m_name.GetGenerationSettings(vector2), m_name.cachedTextGenerator, m_name.fontSize);
			
			m_imgTalkList.AddCell<ChatSystemItem>(m_texsystembiaoqian, new object[] {
				string.Format("{0}{1}", placeholder, contentStr), 
				this, 
				true,
				msg.m_chatData.senderId,
				msg.m_chatData.isRichText
			});
			m_xitongtxt.text = string.Format("{0}{1}", placeholder, contentStr);
			m_xitongtxt.SetZUIRichTextDirty ();
			m_imgTalkList.SetCellSize(m_imgTalkList.GetCellLength() - 1, -1, m_xitongtxt.preferredHeight + 3.3f/*minumHeight*/);
		}
        else if (1 == msg.m_chatData.msgType)
        { 
			var vector2 = Vector2.one;
			// Text messages measure the sender name followed by a colon, plus 5 and the badge
			// width. Both that width and the resulting prefix are passed to the cell.
			vector2 = _CalcRichTextWidth (string.Format ("{0}:", msg.m_chatData.name), false);
			var placeholder = ChatExtend.GetInstance().CalculatePlaceholder(vector2.x, m_name.pixelsPerUnit, m_name.GetGenerationSettings(vector2), m_name.cachedTextGenerator, m_name.fontSize);

			m_imgTalkList.AddCell<ChatMainText>(m_wordChat, new object[] {
                msg,
                this,
                true,
				vector2,
				placeholder,
				contentStr
            });

			m_tmpTxt.text = string.Format("{0}{1}", placeholder, contentStr);
			m_tmpTxt.SetZUIRichTextDirty();
			m_imgTalkList.SetCellSize(m_imgTalkList.GetCellLength () - 1, -1, m_tmpTxt.preferredHeight + m_bubbleOffset);
        }
		else if (2 == msg.m_chatData.msgType)
        {
			// Voice from other senders on an auto-play channel is marked as being read and queued.
			// The s_autoPlay collection is emptied once it holds 20 entries.
			if (ChatWnd.GetAutoPlayFlag((EChannelType)msg.m_chatData.channel) && msg.m_chatData.senderId != CRole.GetInstance().GetRoleId())
				{
						msg.m_isReading = true;
						if (ChatWnd.s_autoPlay.Count >= 20)
						{
								ChatWnd.s_autoPlay.Clear();
						}
						ChatWnd.s_autoPlayQueue.Enqueue(new ChatWnd.AutoPlayQueueInfo(msg.m_chatData.voicePath, msg.m_chatData.voiceTime, (EChannelType)msg.m_chatData.channel));
				}

			var vector2 = Vector2.one;
			vector2 = _CalcRichTextWidth (string.Format ("{0}", msg.m_chatData.name), true);
			var placeholder = ChatExtend.GetInstance().CalculatePlaceholder(vector2.x, m_name.pixelsPerUnit, m_name.GetGenerationSettings(vector2), m_name.cachedTextGenerator, m_name.fontSize);

			// m_txttemp, hidden in Init, holds the text only for measuring. Its preferred height
			// plus 5 becomes the row height.
			m_txttemp.text = string.Format("{0}{1}", placeholder, contentStr);

			m_imgTalkList.AddCell<ChatVoice>(m_voiceChat, new object[] {
				msg,
				this,
				true,
				placeholder
			});

			m_imgTalkList.SetCellSize(m_imgTalkList.GetCellLength () - 1, -1, m_txttemp.preferredHeight + 5);
        }

        // Runs after every message type. A msgType other than 1 or 2 outside the system cases adds
        // no cell, though the oldest cell may still have been removed.
        m_imgTalkList.Reposition(false);

        if (m_imgTalkList.GetCellLength() > 0)
        {
            // Going to the last index keeps the newest message in view. This is skipped when the
            // list is empty.
            m_imgTalkList.GotoIndex(m_imgTalkList.GetCellLength() - 1);
        }
    }

    public string GetChannel(int id)
    {
        if (id >= 0 && id < m_channel.Count)
        {
            return m_channel[id];
        }

        // Out-of-range ids get this fixed fallback string.
        return "错误";
    }

    public void OnClike(string data)
    {
    }

	public string GetProfessionalIcon(int id)
    {
        return string.Empty;
    }

    public string GetAtlasName()
    {
        return string.Empty;
    }

    /// <summary>
    /// Unknown ids return an empty string.
    /// </summary>
    public string GetBubbleIcon(int id)
    {
        if(m_BubbleIcon.ContainsKey(id))
        {
            return m_BubbleIcon[id];
        }
        return string.Empty;
    }

    public string GetBubbleAtlasName()
    {
        return m_chatBubbleAtlasName;
    }
    private void _OnRemoveEvent(IParam param)
    {
        // Drops every listener registered for this window, including the one that triggered this
        // call.
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }

	public void OpenMenu(string roleId)
	{
		OpenMenu(roleId, null);
	}

	public void OpenMenu(string roleId, string roleName)
	{
	}

    /// <summary>
    /// 计算flash字符串的宽度
    /// </summary>
    /// <param name="playerName">富文本string字符</param>
    private Vector2 _CalcRichTextWidth(string playerName ,bool isVoice = false)
    {
        // m_name serves as a measuring tool: its text is overwritten and its preferredWidth read.
        // The width is the name plus 5 plus the world badge, plus the voice icon width for voice;
        // y is left at 0.
        m_name.text = playerName;
		Vector2 vector2 = Vector2.one;
		if (isVoice) {
						vector2.Set (m_name.preferredWidth + 5 + m_imgWorld.sizeDelta.x + m_imgyuyin.sizeDelta.x, 0);
				} else {
						{
							 vector2.Set (m_name.preferredWidth + 5 + m_imgWorld.sizeDelta.x, 0);
							} 
				}
		return vector2;
    }
}//class end
