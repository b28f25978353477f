/*
 * Fills one row of the main-city chat list and routes its clicks. CacheComponents looks up the
 * child nodes and binds the link and whole-text click handlers. Show then reads the row's datas
 * array: slot 0 is the chat entry, 1 the owning MainCityChatWnd, 4 a prefix and 5 the message.
 * From these it sets the channel label, background, name and text. Show uses fields that
 * CacheComponents sets, so CacheComponents must run first.
 */
using System;
using Tower;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChatMainText : ZUIListCellView
{
	private ZUIImage m_imgBg;

	private ZUIText m_name;

	private ZUIText m_channel;

	private ZUIImage m_icon;

	private ZUIImage m_imgqipao;

	private RectTransform m_imgqipaoRect;

	private MainCityChatWnd m_mainCityChatWnd;

	private ZUIText m_vipLevel;

	private string m_selectedRoleId = string.Empty;

	private RectTransform m_info;

	private Vector3 m_qipaoPos;

	private ZUIRichTextNew m_newRichContent;

	private Vector2 m_tmpCalcVec;

	private Vector2 m_txtNewStartSizeDelta;

	private CanvasGroup m_canvasGroup;

	private Vector2 m_bubbleSize = new Vector2(0f, 10f);

	private Vector2 m_bubbleOffset = new Vector2(50f, 20f);

	private string m_roleId = string.Empty;

	private string m_strOffset = string.Empty;

	public ChatMainText()
	{
	}

	public override void Show()
	{
		base.Show();
		CChatParam cChatParam = base.datas[0] as CChatParam;
		m_selectedRoleId = cChatParam.m_chatData.senderId;
		m_newRichContent.SetImageSetter(_OnRichText);
		string text = base.datas[5] as string;
		m_mainCityChatWnd = (base.datas[1] as MainCityChatWnd);
		m_channel.text = ChatExtend.GetInstance().GetChanneName((EChannelType)cChatParam.m_chatData.channel);
		ChatExtend.GetInstance().ShowMsgBgImg(m_imgBg, (EChannelType)cChatParam.m_chatData.channel);
		m_name.text = $"{cChatParam.m_chatData.name}:";
		m_roleId = cChatParam.m_chatData.senderId;
		Vector2 sizeDelta = (Vector2)base.datas[3];
		// The slot 4 value goes straight before the filtered message, with no separator.
		// filterOutlineConfig is also given the component the text will be shown in.
		m_newRichContent.text = $"{base.datas[4]}{MainCityChatWnd.s_eventArgs.filterOutlineConfig(text, m_newRichContent)}";
		Debuger.Log("主界面聊天:", m_channel.text, m_name.text, text);
		// SetTextCanClick gets true when the component supports rich text and false for plain
		// text.
		if (m_newRichContent.supportRichText)
		{
			ChatExtend.GetInstance().SetTextCanClick(m_canvasGroup, true);
		}
		else
		{
			ChatExtend.GetInstance().SetTextCanClick(m_canvasGroup, false);
		}
		// The handler reads m_roleId only when clicked, so on a reused row it acts on whoever the
		// latest Show loaded.
		UIExtension.OverWriteEventListener(m_name.gameObject, ZUIEventType.Click, _OpenMainWndMenu);
	}

	public override void CacheComponents()
	{
		base.CacheComponents();
		m_name = getChild("info/texplayerID").GetComponent<ZUIText>();
		m_channel = getChild("info/texbiaoqian").GetComponent<ZUIText>();
		m_imgBg = getChild("info/imgWorld").GetComponent<ZUIImage>();
		m_info = getChild("info").GetComponent<RectTransform>();
		m_imgqipaoRect = getChild("imgqipao").GetComponent<RectTransform>();
		m_newRichContent = getChild("imgqipao/ZUIImageRichTextNew").GetComponent<ZUIRichTextNew>();
		m_canvasGroup = getChild("imgqipao/ZUIImageRichTextNew").GetComponent<CanvasGroup>();
		m_txtNewStartSizeDelta = m_newRichContent.rectTransform.sizeDelta;
		// Clearing first leaves _OnClike as the one link listener, even if CacheComponents runs
		// again on the same component.
		m_newRichContent.ClearListener();
		m_newRichContent.AddListener(_OnClike);
		m_newRichContent.clickEvent = _OnClikeEvent;
	}

	private void _OnClike(string name, string arg0)
	{
		string args = MainCityChatWnd.s_eventArgs.getArgs(arg0);
		ChatExtend.GetInstance().OnClikeText(args);
	}

	private void _OpenMainWndMenu(GameObject arg1, PointerEventData arg2)
	{
		// Clicks on the local player's own name do nothing. The name passed on still carries the
		// ':' that Show appended, so it reads "Name:".
		if (!m_roleId.Equals(CRole.GetInstance().GetRoleId()))
		{
			m_mainCityChatWnd.OpenMenu(m_roleId, m_name.text);
		}
	}

	private void _OnRichText(ZUIImage arg1, string arg2, string arg3)
	{
		LuaUITools.SetImageSprite(arg1, arg3, arg2, true, true);
	}

	private void _OnClikeEvent(GameObject obj)
	{
		// While the serial manager reports playing, a click only logs. Otherwise the chat window
		// prefab opens, unless Lua reports it already showing, so repeated clicks don't open it
		// twice.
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
		m_channel = null;
		m_name = null;
		m_icon = null;
	}
}
