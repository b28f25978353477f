using System.Collections.Generic;
using UnityEngine;
using Tower;

/// <summary>
/// C# side of the full chat window (Lua "Chat/ChatWnd", prefab "wnd_Sgp_zjm_liaotian2"). Its cells
/// (ChatText, ChatVoice, ChatSystemItem) get it as datas[1]. It keeps the voice cell that is
/// playing, and the statics hold the queue of voice messages to be played without a tap.
/// </summary>
public class ChatWnd : MonoBehaviour
{
    /// <summary>
    /// The shared arg cache; the main-screen feed keeps its own.
    /// </summary>
    public static ChatWndEventArgs s_eventArgs = ChatWndEventArgs.g_commonEventArgs;

    /// <summary>
    /// Voice paths already played automatically.
    /// </summary>
    public static List<string> s_autoPlay = new List<string>();
    public static Queue<AutoPlayQueueInfo> s_autoPlayQueue = new Queue<AutoPlayQueueInfo>();

    public class AutoPlayQueueInfo
    {
        public string voicePath;
        public int voiceTime;
        public EChannelType channel;

        public AutoPlayQueueInfo(string voicePath, int voiceTime, EChannelType channel)
        {
            this.voicePath = voicePath;
            this.voiceTime = voiceTime;
            this.channel = channel;
        }
    }

    /// <summary>
    /// Whether voice messages of the channel play by themselves. The choice is a saved option,
    /// key "ChatAutoPlay" + channel number (chosen here), off until set.
    /// </summary>
    public static bool GetAutoPlayFlag(EChannelType channel)
    {
        return new CGameSetting.Setting("ChatAutoPlay" + (int)channel, false).GetValue<bool>();
    }

    /// <summary>
    /// Drops the voice messages waiting to be played automatically.
    /// </summary>
    public static void ClearAutoPlayList()
    {
        s_autoPlayQueue.Clear();
    }

    private ChatAuxiliaryAttributes m_chatAuxiliaryAttributes;
    private ChatVoice m_lastChatVoice;
    private bool m_isPlayVoice;

    public ChatAuxiliaryAttributes GetChatAuxiliaryAttributes()
    {
        if (m_chatAuxiliaryAttributes == null)
        {
            m_chatAuxiliaryAttributes = GetComponent<ChatAuxiliaryAttributes>();
        }
        return m_chatAuxiliaryAttributes;
    }

    public void SetChatVoice(ChatVoice chatVoice)
    {
        m_lastChatVoice = chatVoice;
    }

    public ChatVoice GetChatVoice()
    {
        return m_lastChatVoice;
    }

    public void SetIsVoice(bool isPlayVoice)
    {
        m_isPlayVoice = isPlayVoice;
    }

    public bool GetIsVoice()
    {
        return m_isPlayVoice;
    }

    /// <summary>
    /// Called by a cell once it marks its message read; the window shows no unread count.
    /// </summary>
    public void refreshUnreadMessage(IParam param = null)
    {
    }

    /// <summary>
    /// Player menu of a chat row: shows the player's details.
    /// </summary>
    public void OpenMenu(string roleId, string roleName)
    {
        LuaBrigde.GetInstance().LookOtherPlayer(roleId, 0);
    }

    /// <summary>
    /// Link click in a chat row; data is the short id the row's text carries.
    /// </summary>
    public void _OnClike(string name, string data)
    {
        ChatExtend.GetInstance().OnClikeText(s_eventArgs.getArgs(data));
    }
}
