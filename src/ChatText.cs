/*
 * Shows one player chat message in one of two forms, chosen by datas[2] (true for main city). A
 * full chat-window row has a head icon, a fashion bubble and a guild title; a main-city row is
 * compact. CacheComponents caches a different set of child nodes for each kind and binds the link
 * and image callbacks. Show reads the chat entry from datas[0], the window from datas[1] and the
 * text from datas[3]. On chat-window rows the bubble size is the text's preferred size plus
 * padding, taken either from the fashion config or from the window's auxiliary attributes.
 */
using System;
using System.Globalization;
using Data.Beans;
using Tower;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChatText : ZUIListCellView
{
	private ZUIRichTextNew m_content;

	private ZUIText m_name;

	private ZUIImage m_icon;

	private ZUIImage m_iconBg;

	private ZUIImage m_bubbleAddition;

	private ZUIImage m_headIconAddition;

	private ZUIText m_level;

	private ZUIImage m_levelIcon;

	private ChatWnd m_ChatWnd;

	private ZUIImage m_imgqipao;

	private RectTransform m_imgqipaoRect;

	private RectTransform m_contentRect;

	private ZUIText m_zhiwei;

	private MainCityChatWnd m_mainCityChatWnd;

	private ZUIText m_vipLevel;

	private string m_selectedRoleId = string.Empty;

	private Vector2 m_bubbleSize = new Vector2(30f, 30f);

	/// <summary>
	/// Entries 0 and 1 are added to the text's width and height to size the bubble, and entries 2
	/// and 3 become the text's anchored position. Only a fashion with t_qipao_padding overwrites
	/// them, so other fashions keep the last values set on this instance.
	/// </summary>
	private float[] m_bubblePadding = new float[4]
	{
		30f,
		20f,
		0f,
		0f
	};

	private string m_roleId = string.Empty;

	private string m_strOffset = string.Empty;

	public ChatText()
	{
	}

	/// <summary>
	/// The body is empty, so a Refresh call leaves the row as Show last drew it.
	/// </summary>
	public override void Refresh()
	{
	}

	public override void Show()
	{
		base.Show();
		CChatParam cChatParam = base.datas[0] as CChatParam;
		string key = (string)base.datas[3];
		bool flag = !(bool)base.datas[2];
		m_selectedRoleId = cChatParam.m_chatData.senderId;
		m_content.supportRichText = cChatParam.m_chatData.isRichText;
		bool flag2 = cChatParam.m_chatData.senderId == CRole.GetInstance().GetRoleId();
		// The addition is hidden first, so a reused row shows it only when the current fashion
		// sets it.
		if (m_bubbleAddition != null)
		{
			m_bubbleAddition.gameObject.SetActive(false);
		}
		if (flag)
		{
			// fashionType -1 means the default look: style 1 for the local player's own messages
			// and style 2 for everyone else's.
			if (cChatParam.m_chatData.fashionType == -1)
			{
				if (flag2)
				{
					ChatExtend.GetInstance().SetDefaultBubbleIcon(m_imgqipao, 1);
				}
				else
				{
					ChatExtend.GetInstance().SetDefaultBubbleIcon(m_imgqipao, 2);
				}
			}
			else
			{
				t_facadeBean t_facadeBean = ConfigBean.getBean<t_facadeBean, int>(cChatParam.m_chatData.fashionType);
				if (t_facadeBean != null && !string.IsNullOrEmpty(t_facadeBean.t_qipao_padding))
				{
					// t_qipao_padding holds seven '+' fields: four paddings, then R, G and B in
					// 0–255. For example, "30+20+0+0+255+255+255" gives white text. Fewer fields
					// throw.
					string[] array = t_facadeBean.t_qipao_padding.Split(new char[1]
					{
						'+'
					});
					m_content.color = new Color(float.Parse(array[4], CultureInfo.InvariantCulture) / 255f, float.Parse(array[5], CultureInfo.InvariantCulture) / 255f, float.Parse(array[6], CultureInfo.InvariantCulture) / 255f);
					m_bubblePadding[0] = float.Parse(array[0], CultureInfo.InvariantCulture);
					m_bubblePadding[1] = float.Parse(array[1], CultureInfo.InvariantCulture);
					m_bubblePadding[2] = float.Parse(array[2], CultureInfo.InvariantCulture);
					m_bubblePadding[3] = float.Parse(array[3], CultureInfo.InvariantCulture);
				}
				ChatExtend.GetInstance().SetBubbleIcon(m_imgqipao, cChatParam.m_chatData.fashionType);
				if (t_facadeBean != null && !string.IsNullOrEmpty(t_facadeBean.t_qipao_addition))
				{
					// t_qipao_addition holds '+' fields: sprite name, width, height and a uniform
					// scale. For example, "s+40+30+1.5" gives a 40×30 image at scale 1.5.
					string[] array2 = t_facadeBean.t_qipao_addition.Split(new char[1]
					{
						'+'
					});
					m_bubbleAddition.gameObject.SetActive(true);
					m_bubbleAddition.rectTransform.sizeDelta = new Vector2(float.Parse(array2[1], CultureInfo.InvariantCulture), float.Parse(array2[2], CultureInfo.InvariantCulture));
					float num = float.Parse(array2[3], CultureInfo.InvariantCulture);
					m_bubbleAddition.rectTransform.localScale = new Vector3(num, num, num);
					LuaUITools.SetImageSprite(m_bubbleAddition, array2[0], t_facadeBean.t_atlas, false, false);
				}
			}
		}
		// Only chat-window rows with an IconType other than -1 get the head overlay. Main-city
		// rows never cache it, so the else branch checks for null.
		if (flag && cChatParam.m_chatData.IconType != -1)
		{
			t_facadeBean t_facadeBean2 = ConfigBean.getBean<t_facadeBean, int>(cChatParam.m_chatData.IconType);
			m_headIconAddition.gameObject.SetActive(true);
			LuaUITools.SetImageSprite(m_headIconAddition, t_facadeBean2.t_icon, t_facadeBean2.t_atlas, false, false);
		}
		else if (m_headIconAddition != null)
		{
			m_headIconAddition.gameObject.SetActive(false);
		}
		if (!flag)
		{
			m_content.text = $"{m_strOffset}{MainCityChatWnd.s_eventArgs.filterOutlineConfig(key, m_content)}";
			m_mainCityChatWnd = (base.datas[1] as MainCityChatWnd);
			// Main-city rows take their sprite from the window's bubble table for the fashion type
			// and skip all the sizing below.
			LuaUITools.SetImageSprite(m_imgqipao, m_mainCityChatWnd.GetBubbleIcon(cChatParam.m_chatData.fashionType), m_mainCityChatWnd.GetBubbleAtlasName(), false, false);
		}
		else
		{
			cChatParam.m_isReading = true;
			m_content.text = ChatWnd.s_eventArgs.filterOutlineConfig(key, m_content);
			m_ChatWnd = (base.datas[1] as ChatWnd);
			ChatExtend.GetInstance().SetHeadIcon(m_icon, cChatParam.m_chatData.occupation, cChatParam.m_chatData.revinLv);
			UIExtension.OverWriteEventListener(m_icon.gameObject, ZUIEventType.Click, _OpenMenu);
			ZUIContentSizeFitter component = m_content.GetComponent<ZUIContentSizeFitter>();
			RectTransform rectTransform = m_content.rectTransform;
			// Fashion bubbles place the text at padding entries 2 and 3; default bubbles use the
			// window's m_contentPos.
			if (cChatParam.m_chatData.fashionType != -1)
			{
				rectTransform.anchoredPosition = new Vector2(m_bubblePadding[2], m_bubblePadding[3]);
			}
			else
			{
				rectTransform.anchoredPosition = m_ChatWnd.GetChatAuxiliaryAttributes().m_contentPos;
			}
			// With a size fitter present, the text rect is widened to MaxWidth before
			// preferredWidth and preferredHeight are read. The width used for the bubble is then
			// capped at that MaxWidth.
			if (component != null)
			{
				rectTransform.sizeDelta = new Vector2(component.MaxWidth, rectTransform.sizeDelta.y + 2f);
			}
			float a = m_content.preferredWidth;
			float b = m_content.preferredHeight;
			if (component != null)
			{
				a = Mathf.Min(a, component.MaxWidth);
			}
			// For example, a preferred size of 500×40 with MaxWidth 300 and padding 30,20 gives a
			// 330×60 bubble.
			if (cChatParam.m_chatData.fashionType != -1)
			{
				m_bubbleSize.Set(a + m_bubblePadding[0], b + m_bubblePadding[1]);
			}
			else
			{
				m_bubbleSize.Set(a + m_ChatWnd.GetChatAuxiliaryAttributes().m_bubbleSize.x, b + m_ChatWnd.GetChatAuxiliaryAttributes().m_bubbleSize.y);
			}
			m_imgqipaoRect.sizeDelta = m_bubbleSize;
			m_ChatWnd.refreshUnreadMessage();
		}
		string text = string.Empty;
		// The guild job id looks up an authority entry, and a missing entry leaves the title
		// empty. The bracketed title is written only on chat-window rows.
		t_authorityBean authority = ConfigBean.getBean<t_authorityBean, int>(cChatParam.m_chatData.guildJob);
		if (authority != null)
			text = authority.t_authority_type;
		m_name.text = cChatParam.m_chatData.name;
		if (flag)
		{
			if (!string.IsNullOrEmpty(text))
			{
				m_zhiwei.text = $" [{text}]";
			}
			else
			{
				m_zhiwei.text = string.Empty;
			}
		}
		m_roleId = cChatParam.m_chatData.senderId;
		// Level and VIP nodes are optional, so each is written only if CacheComponents found it.
		// For example, vipLevel 3 shows "v3".
		if (m_level != null && m_levelIcon != null)
		{
			ChatExtend.GetInstance().SetLevelIcon(m_levelIcon, m_level, cChatParam.m_chatData.level);
		}
		if (m_vipLevel != null)
		{
			m_vipLevel.text = $"v{cChatParam.m_chatData.vipLevel}";
		}
	}

	private void _OpenMenu(GameObject arg1, PointerEventData arg2)
	{
		// Clicking the head icon opens the window's menu for the sender, unless the sender is the
		// local player.
		if (!m_roleId.Equals(CRole.GetInstance().GetRoleId()))
		{
			m_ChatWnd.OpenMenu(m_roleId, m_name.text);
		}
	}

	private void _OnClike(string name, string arg0)
	{
		// Link clicks are dropped until Show stores a ChatWnd.
		if (m_ChatWnd != null)
		{
			m_ChatWnd._OnClike(name, arg0);
		}
	}

	private void _OnRichText(ZUIImage arg1, string arg2, string arg3)
	{
		LuaUITools.SetImageSprite(arg1, arg3, arg2, false, false);
	}

	public override void CacheComponents()
	{
		base.CacheComponents();
		// Head icon and bubble nodes are looked up for ChatWnd cells; main-city cells cache only the bubble image.
		if (!(bool)base.datas[2])
		{
			m_icon = getChild("imgTouxiang").GetComponent<ZUIImage>();
			m_imgqipao = getChild("imgqipao").GetComponent<ZUIImage>();
			m_imgqipaoRect = m_imgqipao.GetComponent<RectTransform>();
			m_iconBg = getChild("imgtouxiang").GetComponent<ZUIImage>();
			m_bubbleAddition = getChild("imgqipao/imgAddition").GetComponent<ZUIImage>();
			m_headIconAddition = getChild("imgTouxiang/fashion").GetComponent<ZUIImage>();
			m_bubbleAddition.gameObject.SetActive(false);
			m_headIconAddition.gameObject.SetActive(false);
		}
		else
		{
			m_imgqipao = getChild("imgqipao").GetComponent<ZUIImage>();
		}
		m_zhiwei = getChild("title/txtzhiwei").GetComponent<ZUIText>();
		m_content = getChild("imgqipao/ZUIImageRichText").GetComponent<ZUIRichTextNew>();
		m_name = getChild("title/texplayerID").GetComponent<ZUIText>();
		m_contentRect = m_content.GetComponent<RectTransform>();
		Transform child = getChild("imglevel/txtlevel");
		if (child != null)
		{
			m_level = child.GetComponent<ZUIText>();
		}
		Transform child2 = getChild("imglevel");
		if (child2 != null)
		{
			m_levelIcon = child2.GetComponent<ZUIImage>();
		}
		Transform child3 = getChild("title/VIP");
		if (child3 != null)
		{
			m_vipLevel = child3.GetComponent<ZUIText>();
		}
		m_content.ClearListener();
		m_content.AddListener(_OnClike);
		m_content.SetImageSetter(_OnRichText);
	}

	public override void ClearComponents()
	{
		base.ClearComponents();
		m_name = null;
		m_icon = null;
	}
}
