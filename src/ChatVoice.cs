/*
 * Renders one voice chat message as a list cell in one of two layouts, chosen by the boolean in
 * datas[2]. False gives the chat-window layout with avatar, speech bubble and play animation; true
 * gives the compact main-city layout with a channel tag and inline text. CacheComponents must run
 * before Show, because Show reads the child widgets it found for the chosen layout. datas[0]
 * carries the CChatParam message, datas[1] the owning window and datas[3] a prefix string. Show
 * styles and sizes the bubble and wires clicks to _Onplay. _Onplay, _PlayAudio and SotpPlay share
 * the ChatWnd's current-voice and is-voice state, so starting a clip in that window stops the one
 * it has registered.
 */
using System;
using System.Globalization;
using System.Linq;
using Tower;
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;

public class ChatData
{
    public string m_oldStr = string.Empty;
    public string m_newStr = string.Empty;
}


public class ChatVoice:ZUIListCellView
{
    //语音
    private ZUIContentSizeFitter m_contentSizeFitter;

    private ZUIImage m_imgBg; //频道背景图
    private ZUIText m_content;//聊天内容
    private ZUIText m_name;//聊天玩家名字
    private ZUIText m_channel;//频道
    private ZUIImage m_icon;//聊天玩家头像
    private ZUIImage m_iconBg;//聊天玩家头像背景
    private ZUIImage m_bubbleAddition;//聊天气泡挂件
    private ZUIImage m_headIconAddition;//聊天头像挂件

    private ZUIImage m_btnvoice;//，语音图像点击
    private ChatWnd m_ChatWnd;

    private string m_roleId = string.Empty;

    private bool m_isPlay = false;//是否播放完
    private bool m_isReading = false; //是否阅读过

    private ZUIText m_texmiaoshu;//语音 秒数
    private GameObject m_imgtishi;//语音 “点‘的提示

    private CChatParam msg;
    private MainCityChatWnd m_mainCityChatWnd;



    private ZUIFrameAnimation m_vioceChatAni;


    /// <summary>
    /// Frame sprite names cycled by m_vioceChatAni while a clip plays, looked up in the atlas named
    /// by mAtlas.
    /// </summary>
    private string[] aniArr = new string[] { "ui_zs_liaotian_003", "ui_zs_liaotian_004", "ui_zs_liaotian_005" };

    private string mAtlas = "UI_SG_zjm_liaotian";

    //语音秒数
    private int m_time;

    //音效开关
    private bool m_tempSndEffectOn;
    //播音音频id
    private int m_soundId = -1;

    /// <summary>
    /// Padding from t_qipao_padding fields 0 to 3: extra width, extra height, text x and text y.
    /// These defaults hold until a facade entry with padding overwrites them, and overwritten
    /// values carry over to later Show calls on the same cell.
    /// </summary>
    private float[] m_bubblePadding = new float[] { 30, 20, 0, 0 };

    private ZUIImage m_imgqipao;
    private RectTransform m_imgqipaoRect;

    private ZUIText m_level;
    private ZUIImage m_levelIcon;
    private ZUIText m_zhiwei;
    private ZUIText m_txtwenben;

    private RectTransform m_imgVoice;
    private Vector3 m_offsetPos;
    private float m_imgHintWith;
    private float m_txtVoiceWith;

    private ZUIText m_vipLevel;
    /// <summary>
    /// Bubble size applied at the end of Show; only the chat-window branch recomputes it, so in the
    /// main-city layout it stays 30 by 20.
    /// </summary>
    private Vector2 m_bubbleSize=new Vector2(30,20);
    public override void Show()
    {
        base.Show();
        string name = (string)datas[3];
        msg = datas[0] as CChatParam;
        // datas[2] is true for the main-city feed, so isWordChat means the chat-window layout that
        // CacheComponents sets up when datas[2] is false.
        bool isWordChat = !(bool)datas[2];
        bool isSelf = msg.m_chatData.senderId == CRole.GetInstance().GetRoleId();
        if(m_bubbleAddition!=null)
        {
            // Hidden first so a reused cell does not keep an earlier message's ornament; it is
            // shown again only when the facade entry defines one.
            m_bubbleAddition.gameObject.SetActive(false);
        }
        if(isWordChat)
        {
            if(msg.m_chatData.fashionType==-1)
            {
                if(isSelf)
                {
                    ChatExtend.GetInstance().SetDefaultBubbleIcon(m_imgqipao,1);
                }
                else
                {
                    ChatExtend.GetInstance().SetDefaultBubbleIcon(m_imgqipao,2);
                }
            }
            else
            {
                var bean=ConfigBean.getBean<t_facadeBean,int>(msg.m_chatData.fashionType);
                if(bean!=null && !string.IsNullOrEmpty(bean.t_qipao_padding))
                {
                    // Expects at least seven '+'-separated numbers, parsed with the invariant
                    // culture so '.' decimals work under any locale; fewer fields throw. Fields 4
                    // to 6 are 0–255 colour channels scaled to 0–1, e.g. "40+24+10+-5+255+128+0"
                    // gives padding 40, 24, 10, -5 and text colour (1, 0.502, 0).
                    var bubblePadding=bean.t_qipao_padding.Split('+');
                    m_txtwenben.color = new Color(float.Parse(bubblePadding[4], CultureInfo.InvariantCulture)/255,float.Parse(bubblePadding[5], CultureInfo.InvariantCulture)/255,float.Parse(bubblePadding[6], CultureInfo.InvariantCulture)/255);
                    m_bubblePadding[0] = float.Parse(bubblePadding[0], CultureInfo.InvariantCulture);
                    m_bubblePadding[1] = float.Parse(bubblePadding[1], CultureInfo.InvariantCulture);
                    m_bubblePadding[2] = float.Parse(bubblePadding[2], CultureInfo.InvariantCulture);
                    m_bubblePadding[3] = float.Parse(bubblePadding[3], CultureInfo.InvariantCulture);
                }
                ChatExtend.GetInstance().SetBubbleIcon(m_imgqipao,msg.m_chatData.fashionType);
                if (bean!=null && !string.IsNullOrEmpty(bean.t_qipao_addition))
                {
                    // Field 0 is the sprite name in the facade's atlas, fields 1 and 2 the width
                    // and height, field 3 one uniform scale, e.g. "tag+64+32+0.8" gives a 64 by 32
                    // ornament at scale 0.8.
                    var bubbleAddition=bean.t_qipao_addition.Split('+');
                    m_bubbleAddition.gameObject.SetActive(true);
                    m_bubbleAddition.rectTransform.sizeDelta = new Vector2(float.Parse(bubbleAddition[1], CultureInfo.InvariantCulture),float.Parse(bubbleAddition[2], CultureInfo.InvariantCulture));
                    var scale=float.Parse(bubbleAddition[3], CultureInfo.InvariantCulture);
                    m_bubbleAddition.rectTransform.localScale=new Vector3(scale,scale,scale);
                    LuaUITools.SetImageSprite(m_bubbleAddition,bubbleAddition[0],bean.t_atlas);
                }
            }
        }

        // The head ornament appears only in the chat-window layout when IconType is not -1; every
        // other case hides it.
        if(isWordChat && msg.m_chatData.IconType!=-1)
        {
            var bean=ConfigBean.getBean<t_facadeBean,int>(msg.m_chatData.IconType);
            if(m_headIconAddition!=null)
            {
                m_headIconAddition.gameObject.SetActive(true);
            }
            LuaUITools.SetImageSprite(m_headIconAddition,bean.t_icon,bean.t_atlas);
        }
        else if (m_headIconAddition != null)
        {
            m_headIconAddition.gameObject.SetActive(false);
        }
        if (isWordChat == false)
        {
            m_mainCityChatWnd = datas[1] as MainCityChatWnd;

            // Clicking the name opens the player menu through _OpenMainWndMenu.
            UIExtension.OverWriteEventListener(m_name.gameObject, ZUIEventType.Click, _OpenMainWndMenu);


            m_channel.text = ChatExtend.GetInstance().GetChanneName((EChannelType)msg.m_chatData.channel);
            ChatExtend.GetInstance().ShowMsgBgImg(m_imgBg,(EChannelType)msg.m_chatData.channel);
        }

        else//世界聊天窗口
        {
            // Showing the message in the chat window counts as reading it, and
            // refreshUnreadMessage then updates the window's unread state.
            msg.m_isReading = true;
            m_ChatWnd = datas[1] as ChatWnd;

            ChatExtend.GetInstance().SetHeadIcon(m_icon, msg.m_chatData.occupation, msg.m_chatData.revinLv);
            UIExtension.OverWriteEventListener(m_icon.gameObject, ZUIEventType.Click, _OpenMenu);

            m_vioceChatAni.gameObject.SetActive(false);
            m_ChatWnd.refreshUnreadMessage(null);
        }

        string jobName = string.Empty;
        // The guild job title is looked up by guildJob and shown as " [title]" only in the
        // chat-window layout; with no entry the label is cleared.
        var authorityCfgBean = ConfigBean.getBean<t_authorityBean, int>(msg.m_chatData.guildJob);
        if (authorityCfgBean != null)
            jobName = authorityCfgBean.t_authority_type;

        if(isWordChat)
        {
            if (!string.IsNullOrEmpty(jobName))
            {
                m_zhiwei.text = " [" + jobName + "]";
            }
            else
            {
                m_zhiwei.text = string.Empty;
            }
        }

        m_name.text = string.Format("{0}", msg.m_chatData.name);
        m_roleId = msg.m_chatData.senderId;

        if (m_level != null && m_levelIcon!=null)
        {
            ChatExtend.GetInstance().SetLevelIcon(m_levelIcon,m_level,msg.m_chatData.level);
        }

        if (m_btnvoice != null)
            UIExtension.OverWriteEventListener(m_btnvoice.gameObject, ZUIEventType.Click, _Onplay);
        if (m_imgqipao != null)
        UIExtension.OverWriteEventListener(m_imgqipao.gameObject, ZUIEventType.Click, _Onplay);
        m_time = msg.m_chatData.voiceTime;

        if(m_texmiaoshu!=null)
            m_texmiaoshu.text = string.Format("  {0}\"  ", m_time);
        // The hint mark shows only when this cell has not played yet and the sender is another
        // player; m_isPlay belongs to the cell and is set only in _Onplay.
        if (!m_isPlay)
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
        if(!isWordChat)
        {
            // The format puts datas[3] before the content, e.g. prefix "A: " and content "hi" give
            // "A: hi".
            m_txtwenben.text = string.Format("{1}{0}",msg.m_chatData.strContent,datas[3]);
            // The voice icon is placed 15 units past the end of the name, keeping its y and z: a
            // name at x 100 with preferred width 80 puts the icon at x 195.
            m_offsetPos.Set(m_name.rectTransform.localPosition.x+m_name.preferredWidth+15,m_imgVoice.localPosition.y,m_imgVoice.localPosition.z);
            m_imgVoice.localPosition = m_offsetPos;
        }
        else
        {
            m_txtwenben.text = msg.m_chatData.strContent;
            var contentSizeFitter=m_txtwenben.GetComponent<ZUIContentSizeFitter>();
            var txtRect=m_txtwenben.rectTransform;
            if(msg.m_chatData.fashionType!=-1)
            {
                // The text is anchored at the facade's x/y padding, lowered by voiceIconY to leave
                // room for the voice icon row; the default bubble uses the window's contentPos
                // instead.
                txtRect.anchoredPosition = new Vector2(m_bubblePadding[2],m_bubblePadding[3]-m_ChatWnd.GetChatAuxiliaryAttributes().m_voiceIconY);
            }
            else
            {
                txtRect.anchoredPosition = new Vector2(m_ChatWnd.GetChatAuxiliaryAttributes().m_contentPos.x,m_ChatWnd.GetChatAuxiliaryAttributes().m_contentPos.y-m_ChatWnd.GetChatAuxiliaryAttributes().m_voiceIconY);
            }
            if(contentSizeFitter!=null)
            {
                // The width is forced to the fitter's maximum before preferred sizes are read, so
                // wrapped height is measured at full width; the height grows by 2.
                txtRect.sizeDelta=new Vector2(contentSizeFitter.MaxWidth,txtRect.sizeDelta.y+2);
            }
            var txtWdith=m_txtwenben.preferredWidth;
            var txtHeight=m_txtwenben.preferredHeight;
            if(contentSizeFitter!=null)
            {
                // The width is capped at MaxWidth, padded, then raised to voiceMinWidth. Example:
                // preferred 120 and padding 30 give 150, and a minimum of 200 lifts it to 200;
                // height 40 plus padding 20 plus voiceIconY 30 gives 90.
                txtWdith=Mathf.Min(txtWdith,contentSizeFitter.MaxWidth);
            }
            if(msg.m_chatData.fashionType!=-1)
            {
                txtWdith+=m_bubblePadding[0];
                txtHeight+=m_bubblePadding[1];
            }
            else
            {
                txtWdith+=m_ChatWnd.GetChatAuxiliaryAttributes().m_bubbleSize.x;
                txtHeight+=m_ChatWnd.GetChatAuxiliaryAttributes().m_bubbleSize.y;
            }
            if(txtWdith<m_ChatWnd.GetChatAuxiliaryAttributes().m_voiceMinWidth)
            {
                txtWdith=m_ChatWnd.GetChatAuxiliaryAttributes().m_voiceMinWidth;
            }
            m_bubbleSize.Set(txtWdith,txtHeight+m_ChatWnd.GetChatAuxiliaryAttributes().m_voiceIconY);
        }
        m_imgqipaoRect.sizeDelta=new Vector2(m_bubbleSize.x,m_bubbleSize.y);
        if(m_vipLevel!=null)
        {
            m_vipLevel.text = string.Format("v{0}", msg.m_chatData.vipLevel);
        }
    }

    
    public override void Refresh()
    {
        // Only hides the hint; everything else set by Show stays as it was.
        m_imgtishi.SetActive(false);
    }

    /// <summary>
    /// 播放语音按钮
    /// </summary>
    /// <param name="arg1"></param>
    /// <param name="arg2"></param>
    private void _Onplay(GameObject arg1, UnityEngine.EventSystems.PointerEventData arg2)
    {
        // The main-screen feed has no chat window; there the clip just plays.
        //当前存在语音播放
        if (m_ChatWnd != null && m_ChatWnd.GetIsVoice() && m_ChatWnd.GetChatVoice() != null)
        {
            //如果当前播放语音是当前这个
            if (m_ChatWnd.GetChatVoice().Equals(this))//再次点击暂停
            {
                // A second click on the cell that is playing stops it and returns, so the button
                // toggles.
                SetChatVoicePlayingShow(false);
                m_ChatWnd.GetChatVoice().SotpPlay(false);
                return;
            }
            //如果是其它语音,则停止
            else
            {
                // Resets this cell's own display, then the other cell's SotpPlay stops its sound,
                // hides its animation and clears the window's registration, which the next block
                // sets again to this cell.
                SetChatVoicePlayingShow(false);
                m_ChatWnd.GetChatVoice().SotpPlay();
            }
        }

        //保存语音的声音
        if (m_ChatWnd != null)
        {
            m_ChatWnd.SetChatVoice(this);
            m_ChatWnd.SetIsVoice(true);
        }

        //播放显示动画

        SetChatVoicePlayingShow(true);

        // Empties the window's static auto-play list before this clip starts.
        ChatWnd.ClearAutoPlayList();
        _PlayAudio();

        // Marking the cell as played keeps the hint hidden on later Show calls; the PlayVoice
        // event is sent with no payload.
        m_isPlay = true;//该条数据是否已经被点击过播放过
        msg.m_isReading = true;

        m_imgtishi.SetActive(false);

        Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.PlayVoice, null);

    }


    /// <summary>
    /// 设置聊天语音播放显示
    /// </summary>
    /// <param name="isShow"> 音量,文本</param>
    public void SetChatVoicePlayingShow(bool isShow)
    {
        // The main-city layout caches none of the three.
        if (m_vioceChatAni == null)
        {
            return;
        }
        m_texmiaoshu.gameObject.SetActive(!isShow);
        m_btnvoice.gameObject.SetActive(!isShow);
        m_vioceChatAni.gameObject.SetActive(isShow);
    }


    /// <summary>
    /// 停止播放
    /// </summary>
    public void SotpPlay(bool isInterrupt=false)
    {
        // Stops by the id saved in _PlayAudio; before any play that id is -1.
        CAudioManager.GetInstance().Stop(m_soundId);
        // The animation is hidden only while the cell still has its ShowObj.
        if (ShowObj != null && m_vioceChatAni != null)
        {
            m_vioceChatAni.gameObject.SetActive(false);
        }
        
        if (m_ChatWnd != null)
        {
            // Clearing the registration means the next _Onplay finds no current voice to stop.
            m_ChatWnd.SetIsVoice(false);
            m_ChatWnd.SetChatVoice(null);      
        }
    }
    
    /// <summary>
    /// 查看玩家详细信息
    /// </summary>
    /// <param name="arg1"></param>
    /// <param name="arg2"></param>
    private void _OpenMenu(GameObject arg1, UnityEngine.EventSystems.PointerEventData arg2)
    {
        // Own messages open no menu; m_ChatWnd is only set in the chat-window layout.
        if (!m_roleId.Equals(CRole.GetInstance().GetRoleId()))
        {
            m_ChatWnd.OpenMenu(m_roleId, m_name.text);
        }
    }

    private void _OpenMainWndMenu(GameObject arg1, UnityEngine.EventSystems.PointerEventData arg2)
    {
        if (!m_roleId.Equals(CRole.GetInstance().GetRoleId()))
        {
            m_mainCityChatWnd.OpenMenu(m_roleId);
        }
    }

    #region calc cell size
    public override void CacheComponents()
    {
        base.CacheComponents();
        // datas[2] false selects the chat-window widget paths under imgqipao and title; true
        // selects the flat main-city paths.
        if (!(bool)datas[2])
        {
            m_icon = getChild("imgTouxiang").GetComponent<ZUIImage>();
            m_vioceChatAni = getChild("voicechat").GetComponent<ZUIFrameAnimation>();
            // The animation cycles the aniArr frames from mAtlas and sets each sprite through
            // _OnSetImage.
            m_vioceChatAni.Initialize(aniArr, mAtlas, _OnSetImage,3.33f);

            m_btnvoice = getChild("imgqipao/btnvoice").GetComponent<ZUIImage>();
            m_imgtishi = getChild("imgqipao/imgtishi").gameObject;
            m_texmiaoshu = getChild("imgqipao/texmiaoshu").GetComponent<ZUIText>();
            m_iconBg = getChild("imgtouxiang").GetComponent<ZUIImage>();
            m_contentSizeFitter = getChild("imgqipao/txtwenben").GetComponent<ZUIContentSizeFitter>();
            m_imgHintWith = m_imgtishi.GetComponent<RectTransform>().sizeDelta.x;
            m_txtVoiceWith = m_texmiaoshu.rectTransform.sizeDelta.x;
            m_bubbleAddition = getChild("imgqipao/imgAddition").GetComponent<ZUIImage>();
            m_headIconAddition = getChild("imgTouxiang/fashion").GetComponent<ZUIImage>();
            // Both ornaments start hidden until Show finds facade data for them.
            m_bubbleAddition.gameObject.SetActive(false);
            m_headIconAddition.gameObject.SetActive(false);

            m_txtwenben = getChild("imgqipao/txtwenben").GetComponent<ZUIRichTextNew>();
            m_zhiwei = getChild("title/txtzhiwei").GetComponent<ZUIText>();
            m_name = getChild("title/texplayerID").GetComponent<ZUIText>();

            // The level widgets are optional; a missing child leaves them null, and Show then
            // skips the level icon.
            var levelTsf = getChild("imglevel/txtlevel");
            if (levelTsf != null)
            {
                m_level = levelTsf.GetComponent<ZUIText>();
            }

            var levelIconTsf = getChild("imglevel");
            if (levelIconTsf != null)
            {
                m_levelIcon = levelIconTsf.GetComponent<ZUIImage>();
            }
        }
        else
        {
            m_imgVoice = getChild("imgyuyin").GetComponent<RectTransform>();
            m_imgtishi = getChild("btnvoice/imgtishi").gameObject;
            m_channel = getChild("texbiaoqian").GetComponent<ZUIText>();
            m_imgBg = getChild("imgWorld").GetComponent<ZUIImage>();
            m_txtwenben = getChild("txtwenben").GetComponent<ZUIText>();
            m_name = getChild("texplayerID").GetComponent<ZUIText>();
        }

        // The VIP text and the bubble are looked up in both layouts; the VIP label may be absent.
        var vipValue = getChild("title/VIP");
        if (vipValue != null)
        {
            m_vipLevel = vipValue.GetComponent<ZUIText>();
        }
        m_imgqipao = getChild("imgqipao").GetComponent<ZUIImage>();
        m_imgqipaoRect = m_imgqipao.GetComponent<RectTransform>();
    }
    void _OnSetImage(ZUIImage arg1,string arg2, string arg3)
    {
        // Forwards arg3 in the sprite position and arg2 in the atlas position, matching the
        // (image, sprite, atlas) order used elsewhere in this class.
        LuaUITools.SetImageSprite(arg1,arg3,arg2);
    }
    public override void ClearComponents()
    {
        // Only m_content is released here; the other cached widgets keep their references.
        base.ClearComponents();
        m_content = null;
    }
    #endregion

    void _PlayAudio()
    {
        // bytesContent is converted to a new clip on every play.
        AudioClip clip = AudioClipConverter.BytesToAudioClip(msg.m_chatData.bytesContent);

        // The id is kept so SotpPlay can stop this clip; on finish, the callback resets the
        // display and clears the window's registration through SotpPlay.
        m_soundId = CAudioManager.GetInstance().PlayClip(clip, () =>
        {
            SetChatVoicePlayingShow(false);
            SotpPlay();
        });
    }
}
