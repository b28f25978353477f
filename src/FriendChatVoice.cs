using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Tower;
using Data.Beans;

/// <summary>
/// List cell for a voice message. The FriendsWnd tracks a single playing voice cell through
/// SetChatVoice and SetIsVoice, and tapping toggles or switches playback.
/// </summary>
public class FriendChatVoice : ZUIListCellView
{
    /// <summary>
    /// 聊天内容
    /// </summary>
    private ZUIRichTextNew m_content;
    private Color m_defaultContentColor;
    /// <summary>
    /// 文本内容
    /// </summary>
    private ZUIText m_txtwenben;
    /// <summary>
    /// 聊天者名字
    /// </summary>
    private ZUIText m_name;
    /// <summary>
    /// 头像图片
    /// </summary>
    private ZUIImage m_icon;
    /// <summary>
    /// 头像框
    /// </summary>
    private ZUIImage m_framehead;
    /// <summary>
    /// 语音按钮
    /// </summary>
    private ZUIImage m_btnvoice;
    /// <summary>
    /// 语音秒数
    /// </summary>
    private ZUIText m_texmiaoshu;
    /// <summary>
    /// 语音内容
    /// </summary>
    private byte[] m_bytesContent;
    /// <summary>
    /// 是否已经听
    /// </summary>
    private bool m_isReading;
    /// <summary>
    /// 语音提示
    /// </summary>
    private GameObject m_imgtishi;
    /// <summary>
    /// 好友聊天基本数据
    /// </summary>
    private CChatParam msg;
    /// <summary>
    /// 好友系统界面
    /// </summary>
    private FriendsWnd m_FriendsWnd;
    /// <summary>
    /// 语音图片变化
    /// </summary>
    private ZUIFrameAnimation m_vioceChatAni;
    /// <summary>
    /// 临时音效开关
    /// </summary>
    private bool m_tempSndEffectOn;
    /// <summary>
    /// 播放的的时间
    /// </summary>
    private int m_time;
    /// <summary>
    /// 等级ICon
    /// </summary>
    private ZUIImage m_levelIcon;
    /// <summary>
    /// 职业
    /// </summary>
    private ZUIText m_level;
    /// <summary>
    /// vip等级
    /// </summary>
    private ZUIText m_vipLevel;

    private ZUIText m_zhiwei;

    //当前角色的id
    private string m_roleId = string.Empty;

    //气泡
    private ZUIImage m_imgqipao;

    private RectTransform m_imgqipaoRect;

    /// <summary>
    /// Stays -1 until the first PlayClip returns an id.
    /// </summary>
    private int m_soundId = -1;

    private string[] aniArr = new string[] { "ui_zs_liaotian_003", "ui_zs_liaotian_004", "ui_zs_liaotian_005"};
    private string mAtlas = "UI_SG_zjm_liaotian";

    private float[] m_bubblePadding = new float[4] { 30, 20, 0, 0 };
    private Vector2 m_bubbleSize = new Vector2(30, 20);

    public override void Show()
    {
        
        base.Show();
        // datas layout as in the text cell: [0] CChatParam, [1] FriendsWnd, [3] transcript text.
        // [2] is not read here.
        msg = datas[0] as CChatParam;
        m_isReading = msg.m_isReading;
        m_FriendsWnd = datas[1] as FriendsWnd;
        string strContent = (string)datas[3];

        //气泡位置
        LuaUITools.SetImageSprite(m_btnvoice, m_FriendsWnd.GetBubbleIcon(msg.m_chatData.fashionType), m_FriendsWnd.GetBubbleAtlasName(), false, false, false);

        ChatExtend.GetInstance().SetHeadIcon(m_icon, msg.m_chatData.occupation, msg.m_chatData.revinLv);
        //任意的玩家点击发出去的消息
        bool isOwner = msg.m_chatData.senderId == CRole.GetInstance().GetRoleId();
        //默认气泡配置，区分自己和好友
        if (msg.m_chatData.fashionType == -1)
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
            t_facadeBean tmpFacade = ConfigBean.getBean<t_facadeBean, int>(msg.m_chatData.fashionType);
            if (tmpFacade != null && !string.IsNullOrEmpty(tmpFacade.t_qipao_padding))
            {
                string[] fashionSets = tmpFacade.t_qipao_padding.Split('+');
                m_content.color = new Color(float.Parse(fashionSets[4], CultureInfo.InvariantCulture) / 255f, float.Parse(fashionSets[5], CultureInfo.InvariantCulture) / 255f, float.Parse(fashionSets[6], CultureInfo.InvariantCulture) / 255f);
                m_bubblePadding[0] = float.Parse(fashionSets[0], CultureInfo.InvariantCulture);
                m_bubblePadding[1] = float.Parse(fashionSets[1], CultureInfo.InvariantCulture);
                m_bubblePadding[2] = float.Parse(fashionSets[2], CultureInfo.InvariantCulture);
                m_bubblePadding[3] = float.Parse(fashionSets[3], CultureInfo.InvariantCulture);
            }
           
            ChatExtend.GetInstance().SetBubbleIcon(m_imgqipao, msg.m_chatData.fashionType);
        }

        //语音头像挂件
        if (msg.m_chatData.IconType != -1)
        {
            t_facadeBean tmpHeadAttachment = ConfigBean.getBean<t_facadeBean, int>(msg.m_chatData.IconType);
            m_framehead.gameObject.SetActive(true);
            LuaUITools.SetImageSprite(m_framehead, tmpHeadAttachment.t_icon, tmpHeadAttachment.t_atlas, false, false, false);
        }
        else
        {
            m_framehead.gameObject.SetActive(false);
        }

        m_name.text = msg.m_chatData.name;

        m_roleId = msg.m_chatData.senderId;
        
        // Overwriting rather than adding keeps one handler per Show. Both the voice icon and the
        // bubble start playback.
        UIExtension.OverWriteEventListener(m_btnvoice.gameObject, ZUIEventType.Click, _Onplay);
        if (m_imgqipao != null)
        {
            UIExtension.OverWriteEventListener(m_imgqipao.gameObject, ZUIEventType.Click, _Onplay);
        }

        m_bytesContent = msg.m_chatData.bytesContent;
        m_time = msg.m_chatData.voiceTime;
        // Shows the duration with a 〃 suffix, so 5 becomes "5〃".
        m_texmiaoshu.text = string.Format("{0}〃", m_time);
        m_vioceChatAni.gameObject.SetActive(false);

        // The unread marker appears only for unread messages from other players, never for your
        // own.
        if (!m_isReading)
        {
            if (m_roleId.Equals(CRole.GetInstance().GetRoleId()))
            {
                m_imgtishi.SetActive(false);
            }
            else
            {
                m_imgtishi.SetActive(true);
            }
        }
        else
        {
            m_imgtishi.SetActive(false);
        }

        if (m_level != null && m_levelIcon != null)
        {
            ChatExtend.GetInstance().SetLevelIcon(m_levelIcon, m_level, msg.m_chatData.level);
        }

        if (m_vipLevel != null)
        {
            m_vipLevel.text = string.Format("v{0}", msg.m_chatData.vipLevel);
        }

        string strOccupation = string.Empty;

        if (!string.IsNullOrEmpty(strOccupation))
        {
            m_zhiwei.text = " [" + strOccupation + "]";
        }
        else
        {
            m_zhiwei.text = string.Empty;
        }

        //文本信息
        m_content.text = strContent;

        ChatExtend.GetInstance().SetHeadIcon(m_icon, msg.m_chatData.occupation, msg.m_chatData.revinLv);
        ZUIContentSizeFitter fitter = m_content.GetComponent<ZUIContentSizeFitter>();
        RectTransform rc = m_content.rectTransform; //占用空间的大小

        if (msg.m_chatData.fashionType != -1)
        {
            // The text is moved down by m_voiceIconY to leave room for the icon row. The bubble
            // height at 676 grows by the same amount.
            rc.anchoredPosition = new Vector2(m_bubblePadding[2], m_bubblePadding[3] - m_FriendsWnd.GetChatAuxiliaryAttributes().m_voiceIconY);
        }
        else
        {
            rc.anchoredPosition = new Vector2(m_FriendsWnd.GetChatAuxiliaryAttributes().m_contentPos.x, m_FriendsWnd.GetChatAuxiliaryAttributes().m_contentPos.y - m_FriendsWnd.GetChatAuxiliaryAttributes().m_voiceIconY);
        }
        if (fitter != null)
        {
            rc.sizeDelta = new Vector2(fitter.MaxWidth, rc.sizeDelta.y + 2);
        }

        float width = m_content.preferredWidth; //主要增加文本高度
        float height = m_content.preferredHeight;

        if (fitter != null)
        {
            width = Mathf.Min(width, fitter.MaxWidth);
        }

        if (msg.m_chatData.fashionType != -1)
        {
            width += m_bubblePadding[0];
            height += m_bubblePadding[1];
        }
        else
        {
            width += m_FriendsWnd.GetChatAuxiliaryAttributes().m_bubbleSize.x;
            height += m_FriendsWnd.GetChatAuxiliaryAttributes().m_bubbleSize.y;
        }
        // Short or empty text still gives a bubble wide enough for the icon and seconds. For
        // example, 60 becomes 120 when m_voiceMinWidth is 120.
        if (width < m_FriendsWnd.GetChatAuxiliaryAttributes().m_voiceMinWidth)
        {
            width = m_FriendsWnd.GetChatAuxiliaryAttributes().m_voiceMinWidth;
        }
        // For example, text height 30 plus padding 20 plus m_voiceIconY 24 gives a bubble height
        // of 74.
        m_bubbleSize.Set(width, height + m_FriendsWnd.GetChatAuxiliaryAttributes().m_voiceIconY);

        m_imgqipaoRect.sizeDelta = m_bubbleSize; //气泡根据字体大小动态变更
    }

    /// <summary>
    /// 播放声音波动效果
    /// </summary>
    /// <param name="isShow" >聊天框显示</param>
    public void SetChatVoicePlayingShow(bool isShow)
    {
        m_texmiaoshu.gameObject.SetActive(!isShow);
        m_btnvoice.gameObject.SetActive(!isShow);
        m_vioceChatAni.gameObject.SetActive(isShow);
    }

    private void _PlayAudio()
    {
        // Decodes from the message's bytes each time it plays. Nothing is cached on the cell.
        AudioClip tmpAudioClip = AudioClipConverter.BytesToAudioClip(msg.m_chatData.bytesContent);
        Debuger.Log("播放语音", msg.m_chatData.name, tmpAudioClip.length, "秒");
        // When the clip ends, the animation is hidden and the window's playing state is cleared.
        m_soundId = CAudioManager.GetInstance().PlayClip(tmpAudioClip, () =>
        {
            SetChatVoicePlayingShow(false);
            SotpPlay();
        }
        , true);
    }

    /// <summary>
    /// 暂停播放语音
    /// </summary>
    public void SotpPlay(bool isInterrupt = false)
    {
        // Stops whatever m_soundId holds, which is -1 if this cell never played.
        CAudioManager.GetInstance().Stop(m_soundId);
        if (ShowObj != null)
        {
            if (m_vioceChatAni != null)
            {
                m_vioceChatAni.gameObject.SetActive(false);
            }
        }
        m_FriendsWnd.SetIsVoice(false);
        m_FriendsWnd.SetChatVoice(null);
    }

    /// <summary>
    /// 播放内容
    /// </summary>
    private void _Onplay(GameObject arg1, PointerEventData arg2)
    {
        // Tapping the playing cell stops it and returns. Tapping another cell stops the old one
        // first, then plays this one.
        if (m_FriendsWnd.GetIsVoice() && m_FriendsWnd.GetChatVoice() != null)
        {
            if (m_FriendsWnd.GetChatVoice().Equals(this))
            {
                SetChatVoicePlayingShow(false);
                m_FriendsWnd.GetChatVoice().SotpPlay();
                return;
            }

            SetChatVoicePlayingShow(false);
            m_FriendsWnd.GetChatVoice().SotpPlay();
        }

        m_vioceChatAni.gameObject.SetActive(true);
        // The cell is registered before playback starts, so the end callback's SotpPlay clears
        // this cell.
        m_FriendsWnd.SetChatVoice(this);
        m_FriendsWnd.SetIsVoice(true); //当前播放语音状态

        SetChatVoicePlayingShow(true);

        _PlayAudio();

        // Marked on both the cell and the shared message, so a later Show keeps the unread marker
        // hidden.
        m_isReading = true;
        msg.m_isReading = true;
        m_imgtishi.SetActive(false);

        Global.g_eventDispatcher.DispatchEvent(EEventID.PlayVoice);
    }

    public override void CacheComponents()
    {
        base.CacheComponents();
        m_icon = getChild("imgTouxiang").GetComponent<ZUIImage>();
        m_framehead = getChild("imgTouxiang/fashion").GetComponent<ZUIImage>();
        m_imgqipao = getChild("imgqipao").GetComponent<ZUIImage>();
        m_imgqipaoRect = m_imgqipao.GetComponent<RectTransform>();
        m_btnvoice = getChild("imgqipao/btnvoice").GetComponent<ZUIImage>();
        m_name = getChild("title/texplayerID").GetComponent<ZUIText>();
        m_texmiaoshu = getChild("imgqipao/texmiaoshu").GetComponent<ZUIText>();
        m_imgtishi = getChild("imgqipao/imgtishi").gameObject;
        m_zhiwei = getChild("title/txtzhiwei").GetComponent<ZUIText>();
        m_vioceChatAni = getChild("voicechat").GetComponent<ZUIFrameAnimation>();
        // Frame sprites are the names in aniArr from atlas mAtlas, loaded through _OnSetImage.
        m_vioceChatAni.Initialize(aniArr, mAtlas, _OnSetImage, 3.33f, true);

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

        m_content = getChild("imgqipao/txtwenben").GetComponent<ZUIRichTextNew>();
        // The colour the pooled object has when this cell takes it, given back in ClearComponents.
        m_defaultContentColor = m_content.color;
    }


    /// <summary>
    /// SetImageSprite takes the sprite name before the atlas, so arg3 and arg2 are passed in
    /// reverse.
    /// </summary>
    private void _OnSetImage(ZUIImage arg1, string arg2, string arg3)
    {
        LuaUITools.SetImageSprite(arg1, arg3, arg2, false, false, false);
    }

    public override void ClearComponents()
    {
        base.ClearComponents();
        m_content.color = m_defaultContentColor;
        m_content = null;
    }
}
