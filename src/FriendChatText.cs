/*
 * Renders one chat message as a reusable list cell: sender name, head icon with an optional frame,
 * level, VIP text and a speech bubble sized around the message text. CacheComponents looks up the
 * child widgets and hooks the rich-text click and image callbacks. Show then reads the cell's data
 * slots and lays the cell out. A message with fashionType -1 uses the default bubble and the
 * friends window's spacing, while any other value uses the bubble and padding from its facade
 * config. ClearComponents gives the text back its original colour.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Tower;
using Data.Beans;

public class FriendChatText : ZUIListCellView
{
    /// <summary>
    /// 聊天内容
    /// </summary>
    private ZUIRichTextNew m_content;
    private Color m_defaultContentColor;
    /// <summary>
    /// 聊天者名字
    /// </summary>
    private ZUIText m_name;
    /// <summary>
    /// 头像图片
    /// </summary>
    private ZUIImage m_icon;
    private ZUIImage m_iconBg;
    /// <summary>
    /// 聊天头像
    /// </summary>
    private ZUIImage m_headIconAddition;
    /// <summary>
    /// 职业
    /// </summary>
    private ZUIText m_level;
    /// <summary>
    /// 职业等级icon
    /// </summary>
    private ZUIImage m_levelIcon;
    /// <summary>
    /// 好友系统界面
    /// </summary>
    private FriendsWnd m_FriendsWnd;
    /// <summary>
    /// 气泡
    /// </summary>
    private ZUIImage m_imgqipao;

    private RectTransform m_imgqipaoRect;

    /// <summary>
    /// 选中的玩家id
    /// </summary>
    private string m_selectedRoleId = string.Empty;

    /// <summary>
    /// 聊天内容
    /// </summary>
    private RectTransform m_contentRect;

    private ZUIText m_zhiwei;
    private MainCityChatWnd m_mainCityChatWnd;

    /// <summary>
    /// vip等级
    /// </summary>
    private ZUIText m_vipLevel;

    /// <summary>
    /// 气泡位置
    /// </summary>
    private Vector2 m_bubbleSize = new Vector2(30, 30);
    /// <summary>
    /// Decorated-bubble layout read from the facade padding string. Entries [0] and [1] are added
    /// to the text width and height, and [2] and [3] become the text's anchored position.
    /// </summary>
    private float[] m_bubblePadding = new float[4] { 30, 20, 0, 0 };

    /// <summary>
    /// 当前角色的id
    /// </summary>
    private string m_roleId = string.Empty;

    private string m_strOffset = string.Empty;

    public override void Refresh()
    {
    }

    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        base.Show();

        // Expected slots: 0 the message, 1 the friends window, 2 a flag whose negation is treated
        // as private chat, 3 the text to show.
        CChatParam tmpMsg = datas[0] as CChatParam;
        m_FriendsWnd = datas[1] as FriendsWnd;
        Debuger.Log("好友聊天第", Index, "条显示在格子", ShowObj.GetInstanceID());
        m_roleId = tmpMsg.m_chatData.senderId;
        string strContent = (string)datas[3];
        bool isPrivate = !(bool)datas[2];
        m_selectedRoleId = tmpMsg.m_chatData.senderId;
        m_content.supportRichText = tmpMsg.m_chatData.isRichText;

        //任意的玩家点击发出去的消息
        bool isOwner = tmpMsg.m_chatData.senderId == CRole.GetInstance().GetRoleId();

        //默认气泡配置，区分自己和好友
        if (tmpMsg.m_chatData.fashionType == -1)
        {
            //默认配置文件无法获取数据，写死气泡
            if (isOwner)
            {
                ChatExtend.GetInstance().SetDefaultBubbleIcon(m_imgqipao, ChatExtend.TxtePosSelect.ownerTxtPos);
            }
            else
            {
                ChatExtend.GetInstance().SetDefaultBubbleIcon(m_imgqipao, ChatExtend.TxtePosSelect.passiveTxtPos);
            }
        }
        else  //装饰气泡配置
        {
            t_facadeBean tmpFacade = ConfigBean.getBean<t_facadeBean, int>(tmpMsg.m_chatData.fashionType);
            //做字体偏移处理
            if (tmpFacade != null && !string.IsNullOrEmpty(tmpFacade.t_qipao_padding))
            {
                // The padding string holds at least seven '+'-separated numbers: two size
                // paddings, two text offsets, then red, green and blue in 0-255. For
                // "30+20+5+-3+255+128+0" the bubble grows by 30 by 20, the text sits at (5, -3)
                // and its colour is (1, 0.502, 0). InvariantCulture keeps '.' as the decimal mark
                // whatever the device locale.
                string[] fashionSets = tmpFacade.t_qipao_padding.Split('+');
                m_content.color = new Color(float.Parse(fashionSets[4], CultureInfo.InvariantCulture) / 255f, float.Parse(fashionSets[5], CultureInfo.InvariantCulture) / 255f, float.Parse(fashionSets[6], CultureInfo.InvariantCulture) / 255f);
                m_bubblePadding[0] = float.Parse(fashionSets[0], CultureInfo.InvariantCulture);
                m_bubblePadding[1] = float.Parse(fashionSets[1], CultureInfo.InvariantCulture);
                m_bubblePadding[2] = float.Parse(fashionSets[2], CultureInfo.InvariantCulture);
                m_bubblePadding[3] = float.Parse(fashionSets[3], CultureInfo.InvariantCulture);
            }
            ChatExtend.GetInstance().SetBubbleIcon(m_imgqipao, tmpMsg.m_chatData.fashionType);
        }

        // The head frame shows only in private chat when the message names a frame facade.
        // Otherwise it is hidden, so a reused cell drops the previous frame.
        if (isPrivate && tmpMsg.m_chatData.IconType != -1)
        {
            t_facadeBean tmpHeadAttachment = ConfigBean.getBean<t_facadeBean, int>(tmpMsg.m_chatData.IconType);
            m_headIconAddition.gameObject.SetActive(true);
            LuaUITools.SetImageSprite(m_headIconAddition, tmpHeadAttachment.t_icon, tmpHeadAttachment.t_atlas, false, false, false);
        }
        else
        {
            m_headIconAddition.gameObject.SetActive(false);
        }

        // Marks the message as read as soon as its cell is shown.
        tmpMsg.m_isReading = true;
        m_content.text = FriendsWnd.s_eventArgs.filterOutlineConfig(strContent, m_content);

        //按照大小布局
        ChatExtend.GetInstance().SetHeadIcon(m_icon, tmpMsg.m_chatData.occupation, tmpMsg.m_chatData.revinLv);
        ZUIContentSizeFitter fitter = m_content.GetComponent<ZUIContentSizeFitter>();
        RectTransform rc = m_content.rectTransform; //占用空间的大小

        //富文本增加行编辑后调整
        if (tmpMsg.m_chatData.fashionType != -1)
        {
            // Decorated bubbles place the text by their own padding, while default ones take the
            // position from the friends window.
            rc.anchoredPosition = new Vector2(m_bubblePadding[2], m_bubblePadding[3]);
        }
        else
        {
            rc.anchoredPosition = m_FriendsWnd.GetChatAuxiliaryAttributes().m_contentPos;
        }
        if (fitter != null)
        {
            // Widens the text rect to the fitter's maximum width and adds 2 to its height before
            // the preferred size is read below.
            rc.sizeDelta = new Vector2(fitter.MaxWidth, rc.sizeDelta.y + 2);
        }

        float width = m_content.preferredWidth; //主要增加文本高度
        float height = m_content.preferredHeight;

        if (fitter != null)
        {
            // Caps the width at the fitter maximum. Text preferring 400 with MaxWidth 300 uses
            // 300, so a decorated bubble with padding 30 becomes 330 wide.
            width = Mathf.Min(width, fitter.MaxWidth);
        }
        //氪金字体需要在对应字体的大小上增加填充值
        if (tmpMsg.m_chatData.fashionType != -1)
        {
            m_bubbleSize.Set(width + m_bubblePadding[0], height + m_bubblePadding[1]);
        }
        else
        {
            m_bubbleSize.Set(width + m_FriendsWnd.GetChatAuxiliaryAttributes().m_bubbleSize.x, height + m_FriendsWnd.GetChatAuxiliaryAttributes().m_bubbleSize.y);
        }

        m_imgqipaoRect.sizeDelta = m_bubbleSize;
        string strOccupation = string.Empty;

        m_name.text = tmpMsg.m_chatData.name;
        if (isPrivate)
        {
            if (!string.IsNullOrEmpty(strOccupation))
            {
                m_zhiwei.text = " [" + strOccupation + "]";
            }
            else
            {
                m_zhiwei.text = string.Empty;
            }
        }

        m_roleId = tmpMsg.m_chatData.senderId;
        // Level and VIP widgets are optional. CacheComponents leaves them null when the child is
        // missing.
        if (m_level != null && m_levelIcon != null)
        {
            ChatExtend.GetInstance().SetLevelIcon(m_levelIcon, m_level, tmpMsg.m_chatData.level);
        }

        if (m_vipLevel != null)
        {
            m_vipLevel.text = string.Format("v{0}", tmpMsg.m_chatData.vipLevel);
        }
    }

    /// <summary>
    /// Forwards rich-text link clicks to the friends window set in Show. Before the first Show
    /// there is none, and the click is dropped.
    /// </summary>
    private void _OnClike(string name, string arg0)
    {
        if (m_FriendsWnd != null)
        {
            m_FriendsWnd._OnClike(name, arg0);
        }
    }

    /// <summary>
    /// Image callback for the rich text: arg2 is passed as the atlas and arg3 as the sprite name.
    /// </summary>
    private void _OnRichText(ZUIImage arg1, string arg2, string arg3)
    {
        LuaUITools.SetImageSprite(arg1, arg3, arg2, false, false, false);
    }

    public override void CacheComponents()
    {
        base.CacheComponents();
        m_icon = getChild("imgTouxiang").GetComponent<ZUIImage>();
        m_imgqipao = getChild("imgqipao").GetComponent<ZUIImage>();
        m_imgqipaoRect = m_imgqipao.GetComponent<RectTransform>();
        m_iconBg = getChild("imgtouxiang").GetComponent<ZUIImage>();
        m_headIconAddition = getChild("imgTouxiang/fashion").GetComponent<ZUIImage>();
        // The frame starts hidden, and Show turns it on only for private messages that carry a
        // frame.
        m_headIconAddition.gameObject.SetActive(false);
        m_zhiwei = getChild("title/txtzhiwei").GetComponent<ZUIText>();

        m_content = getChild("imgqipao/ZUIImageRichText").GetComponent<ZUIRichTextNew>();
        // The colour the pooled object has when this cell takes it, given back in ClearComponents.
        m_defaultContentColor = m_content.color;
        m_name = getChild("title/texplayerID").GetComponent<ZUIText>();
        m_contentRect = m_content.GetComponent<RectTransform>();

        Transform trans = getChild("imglevel/txtlevel");
        if (trans != null)
        {
            m_level = trans.GetComponent<ZUIText>();
        }

        Transform trans1 = getChild("imglevel");
        if (trans1 != null)
        {
            m_levelIcon = trans1.GetComponent<ZUIImage>();
        }

        Transform trans2 = getChild("title/VIP");
        if (trans2 != null)
        {
            m_vipLevel = trans2.GetComponent<ZUIText>();
        }

        // Clearing first keeps a single click handler if listeners are already attached.
        m_content.ClearListener();
        m_content.AddListener(_OnClike);
        m_content.SetImageSetter(_OnRichText);

    }

    public override void ClearComponents()
    {
        base.ClearComponents();
        
        // Undoes any colour a decorated bubble set, so the next user of this object starts from
        // the default.
        m_content.color = m_defaultContentColor;
        m_name = null;
        m_icon = null;
    }

}
