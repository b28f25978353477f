/*
 * Shows a system-style chat line either in the main-city list or in the full chat window, chosen
 * by the bool in datas[2]. Both paths filter the text from datas[0], keep the owning window from
 * datas[1], and set the channel label and background from the code in datas[3]. Only the
 * chat-window path marks the entry in datas[5] as read and asks the window to refresh its unread
 * messages. CacheComponents also reads datas[2], so datas must be filled before it runs. _OnClike
 * parses link clicks and sends each either to a player menu or to ChatExtend.
 */
using System;
using Tower;
using UnityEngine;
using UnityEngine.UI;

public class ChatSystemItem : ZUIListCellView
{
	private ZUIRichTextNew m_content;

	private ZUIImage m_imgBg;

	private ZUIText m_txt;

	private ZUIText texbiaoqian;

	private ChatWnd m_ChatWnd;

	private MainCityChatWnd m_mainChatWnd;

	private CanvasGroup m_canvasGrop;

	public ChatSystemItem()
	{
	}

	public override void Show()
	{
		base.Show();
		m_canvasGrop = m_content.GetComponent<CanvasGroup>();
		if ((bool)base.datas[2])
		{
			m_content.text = MainCityChatWnd.s_eventArgs.filterOutlineConfig((string)base.datas[0], m_content);
			m_mainChatWnd = (base.datas[1] as MainCityChatWnd);
			EChannelType channelType = EChannelType.System;
			// The code in datas[3] picks the channel: "-999" gives Party, "-1" gives Team, and
			// anything else stays System.
			if (base.datas[3].Equals("-999"))
			{
				channelType = EChannelType.Party;
			}
			else if (base.datas[3].Equals("-1"))
			{
				channelType = EChannelType.Team;
			}
			texbiaoqian.text = ChatExtend.GetInstance().GetChanneName(channelType);
			ChatExtend.GetInstance().ShowMsgBgImg(m_imgBg, channelType);
			if (m_content.supportRichText)
			{
				ChatExtend.GetInstance().SetTextCanClick(m_canvasGrop, true);
				// On the main-city path only rich-text lines get a new height, set to
				// preferredHeight, and their width is kept.
				m_content.rectTransform.sizeDelta = new Vector2(m_content.rectTransform.sizeDelta.x, m_content.preferredHeight);
			}
			else
			{
				ChatExtend.GetInstance().SetTextCanClick(m_canvasGrop, false);
			}
		}
		else
		{
			m_content.text = ChatWnd.s_eventArgs.filterOutlineConfig((string)base.datas[0], m_content);
			m_ChatWnd = (base.datas[1] as ChatWnd);
			CChatParam cChatParam = base.datas[5] as CChatParam;
			// m_isReading is set here, before refreshUnreadMessage runs at the end of this branch.
			cChatParam.m_isReading = true;
			EChannelType channelType2 = EChannelType.System;
			if (base.datas[3].Equals("-999"))
			{
				channelType2 = EChannelType.Party;
			}
			else if (base.datas[3].Equals("-1"))
			{
				channelType2 = EChannelType.Team;
			}
			texbiaoqian.text = ChatExtend.GetInstance().GetChanneName(channelType2);
			ChatExtend.GetInstance().ShowMsgBgImg(m_imgBg, channelType2);
			m_ChatWnd.refreshUnreadMessage();
		}
	}

	private void _OnRichText(ZUIImage arg1, string arg2, string arg3)
	{
		LuaUITools.SetImageSprite(arg1, arg3, arg2, false, false);
	}

	public override void CacheComponents()
	{
		base.CacheComponents();
		m_txt = ShowObj.GetComponent<ZUIText>();
		texbiaoqian = getChild("texbiaoqian").GetComponent<ZUIText>();
		m_imgBg = getChild("imgWorld").GetComponent<ZUIImage>();
		m_content = getChild("texsystemcontent").GetComponent<ZUIRichTextNew>();
		m_content.ClearListener();
		m_content.AddListener(_OnClike);
		m_content.SetImageSetter(_OnRichText);
		// Only main-city cells get the whole-text click that opens the chat window.
		if ((bool)base.datas[2])
		{
			m_content.clickEvent = _OnClikeEvent;
		}
	}

	private void _OnClike(string name, string arg0)
	{
		// A stored ChatWnd selects its parser; without one the main-city window is used. Args are
		// '+' fields, and code 8 means fields 1 and 2 are a role id and a name. For example,
		// "8+1001+Name" opens the menu for 1001 unless that is the local role. Any other code
		// sends the whole args string to OnClikeText, and a non-numeric first field makes
		// int.Parse throw.
		if (m_ChatWnd != null)
		{
			string[] array = ChatWnd.s_eventArgs.getArgs(arg0).Split(new char[1]
			{
				'+'
			});
			int num = int.Parse(array[0]);
			if (num == 8)
			{
				if (!CRole.GetInstance().GetRoleId().Equals(array[1]))
				{
					m_ChatWnd.OpenMenu(array[1], array[2]);
				}
			}
			else
			{
				ChatExtend.GetInstance().OnClikeText(ChatWnd.s_eventArgs.getArgs(arg0));
			}
		}
		else
		{
			string[] array2 = MainCityChatWnd.s_eventArgs.getArgs(arg0).Split(new char[1]
			{
				'+'
			});
			int num2 = int.Parse(array2[0]);
			if (num2 == 8)
			{
				if (!CRole.GetInstance().GetRoleId().Equals(array2[1]))
				{
					m_mainChatWnd.OpenMenu(array2[1], array2[2]);
				}
			}
			else
			{
				ChatExtend.GetInstance().OnClikeText(MainCityChatWnd.s_eventArgs.getArgs(arg0));
			}
		}
	}

	private void _OnClikeEvent(GameObject obj)
	{
		if (CSerialManager.GetInstance().IsPlaying())
		{
			UnityEngine.Debug.Log("剧情状态不打开聊天框");
		}
		else if (!LuaBrigde.GetInstance().CallLua<bool>("IsWindowShowingByPrefab", "wnd_Sgp_zjm_liaotian2"))
		{
			LuaBrigde.GetInstance().OpenWindow("Chat/ChatWnd", "wnd_Sgp_zjm_liaotian2");
		}
	}

	public override void ClearComponents()
	{
		base.ClearComponents();
		m_content = null;
	}

	private void _ShowMsgBgImg(EChannelType channelType)
	{
		switch (channelType)
		{
		case EChannelType.World:
			LuaUITools.SetImageSprite(m_imgBg, "ui_chat_bg_9cell1", "ui_common", false);
			break;
		case EChannelType.Party:
			LuaUITools.SetImageSprite(m_imgBg, "ui_chat_bg_9cell2", "ui_common", false);
			break;
		case EChannelType.Team:
			LuaUITools.SetImageSprite(m_imgBg, "ui_chat_bg_9cell3", "ui_common", false);
			break;
		case EChannelType.Trumpet:
			LuaUITools.SetImageSprite(m_imgBg, "ui_chat_bg_9cell5", "ui_common", false);
			break;
		}
	}
}
