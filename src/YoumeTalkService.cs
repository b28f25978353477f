/*
 * Manages voice-chat state over the YouMe voice API and caches images downloaded by URL as sprites
 * keyed by role id. GetInstance creates the component on first use and registers its GameObject
 * name with the API for callbacks. Awake subscribes to the Youme dispatcher events, and
 * CallbackProcess hands each payload to SplitCallBack, which parses it and updates room state on
 * join and leave. m_roomId and m_anchorRoomId are cleared per room type, with ids containing
 * "ZLL_" counted against m_roomId. A mute map records which users are silenced so ClearMuteList
 * can restore them, and sprite loads report completion through SpriteLoadComplete.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using LuaInterface;
using Tower;

public class YoumeTalkService : BaseBehaviour {
    private static YoumeTalkService _instance;

    /// <summary>
    /// Init sets it and UnInit clears it; nothing in this class reads it.
    /// </summary>
    public bool Inited {
        get;
        private set;
    }
    /// <summary>
    /// m_userCountId and m_anchorInfoId are passed by ref to RequestRestApi, so the API can write
    /// back into them.
    /// </summary>
    private int m_userCountId = 0;
    /// <summary>
    /// Both request objects are reused: each request method overwrites their fields and serialises
    /// them with JsonUtility.
    /// </summary>
    private YoumeRequestChannelUserCount m_requestChannelUserCount = new YoumeRequestChannelUserCount();
    private YoumeRequestAnchorInfo m_youmeRequestAnchorInfo = new YoumeRequestAnchorInfo();

    private int m_anchorInfoId = 1;
    private int m_userStateId = 2;

    /// <summary>
    /// Maps roleId to sprite. A null value marks a download that is in progress or has failed;
    /// because the key stays, each role is fetched at most once.
    /// </summary>
    private Dictionary<string, Sprite> m_anchorSpriteInfo = new Dictionary<string, Sprite>();

    //串流用户设置
    private Dictionary<string, bool> m_muteList = new Dictionary<string, bool>();

    // 记录当前的聊天房间
    public string m_roomId = string.Empty;
    // 记录当前房间中的主播房间
    public string m_anchorRoomId = string.Empty;
    //临时聊天房间记录
    public string m_tempRoomId = string.Empty;

    public static YoumeTalkService GetInstance() {
        if(_instance == null) {
            // On the first call the component is got or added on GameLauncher's GameObject, and
            // that object's name is then registered with the voice API as its callback target.
            _instance = GameLauncher.Singleton.gameObject.GetOrAddComponent<YoumeTalkService>();
            YouMe.YouMeVoiceAPI.GetInstance().SetCallback(_instance.gameObject.name);
            _instance.m_roomId = string.Empty;
        }
        return _instance;
    }

    public void Awake() {
        Global.g_eventDispatcher.AddEventListener(EEventID.YoumeOnEvent, CallbackProcess, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.YoumeOnMemberChange, OnMemberChangeEvent, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.YoumeOnRequestRestApi, OnRequestRestApi, this);

    }

    public void Init() {
        Inited = true;
    }

    void OnApplicationQuit() {
        // The temporary room is left through ChatService, then every voice channel is left before
        // the API is shut down.
        if (!string.IsNullOrEmpty(m_tempRoomId))
            ChatService.GetInstance().ReqLeaveRoom(m_tempRoomId);
        YouMe.YouMeVoiceAPI.GetInstance().LeaveChannelAll();
        YouMe.YouMeVoiceAPI.GetInstance().UnInit();
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }

    public void UnInit() {
        if(_instance != null) {
            Inited = false;
            // Rooms are left by type, 1 for m_roomId and 2 for m_anchorRoomId, and LeaveConference
            // clears the matching field.
            if (!string.IsNullOrEmpty(m_roomId))
                LeaveConference(1, m_roomId);
            if (!string.IsNullOrEmpty(m_tempRoomId))
                ChatService.GetInstance().ReqLeaveRoom(m_tempRoomId);
            if (!string.IsNullOrEmpty(m_anchorRoomId))
                LeaveConference(2, m_anchorRoomId);
            // Mutes are undone with SetListenOtherVoice before the API's UnInit call below.
            ClearMuteList();
            YouMe.YouMeVoiceAPI.GetInstance().UnInit();
            Debuger.Err("Unit...................................................");
        }
    }

    /// <summary>
    /// 加载图片
    /// </summary>
    /// <param name="url">下载连接</param>
    /// <param name="roleId">角色id</param>
    public void ReqLoadSprite(string url, string roleId) {
        // A cached sprite fires SpriteLoadComplete at once, while a null entry returns with no
        // event, since its download is pending or has failed.
        if (m_anchorSpriteInfo.ContainsKey(roleId)) {
            if (m_anchorSpriteInfo[roleId] != null) {
                Global.g_eventDispatcher.DispatchEvent(EEventID.SpriteLoadComplete,null);
            }
            return;
        } else {
            // An empty url fires SpriteLoadComplete without adding a key, so a later call with a
            // real url can still load.
            if (string.IsNullOrEmpty(url)) {
                Global.g_eventDispatcher.DispatchEvent(EEventID.SpriteLoadComplete, null);
                return;
            }
            // The null entry reserves the key before the coroutine starts, so repeat calls made
            // during the download start no second one.
            m_anchorSpriteInfo.Add(roleId, null);
            StartCoroutine(LoadImage(roleId, url));
        }
    }


    [NoToLua]
    IEnumerator LoadImage(string roleId,string url) {
        var cuserinfo = new WWW(url);
        yield return cuserinfo;
        if (cuserinfo.error == null) {
            Texture2D txture = cuserinfo.texture;
            Sprite sprite = Sprite.Create(txture, new Rect(0f, 0f, txture.width, txture.height), new Vector2(0.5f, 0.5f));
            if (m_anchorSpriteInfo.ContainsKey(roleId)) {
                Debuger.Log("---------下载完成");
                m_anchorSpriteInfo[roleId] = sprite;
                Global.g_eventDispatcher.DispatchEvent(EEventID.SpriteLoadComplete,null);
            }
        } else {
            // Failures fire SpriteLoadComplete as well; the entry stays null, so GetSprite returns
            // null for that role.
            Global.g_eventDispatcher.DispatchEvent(EEventID.SpriteLoadComplete,null);
        }
    }


    /// <summary>
    /// Returns null both for unknown roles and for entries that are still pending or have failed.
    /// </summary>
    public Sprite GetSprite(string roleId) {
        if (m_anchorSpriteInfo.ContainsKey(roleId)) {
            Debuger.Log("---------下载完成11111111111"+roleId);
            return m_anchorSpriteInfo[roleId];
        }
        return null;
    }

    public void SetVolume(uint volume) {
        YouMe.YouMeVoiceAPI.GetInstance().SetVolume(volume);
    }

    public int GetVolume() {
        return YouMe.YouMeVoiceAPI.GetInstance().GetVolume();
    }

    public string GetCurRoomId() {
        return m_roomId;
    }

    public void SetSpeakerMute(bool bOn) {
        YouMe.YouMeVoiceAPI.GetInstance().SetSpeakerMute(bOn);
    }

    public bool GetSpeakerMute() {
        return YouMe.YouMeVoiceAPI.GetInstance().GetSpeakerMute();
    }

    public void SetMicrophoneMute(bool bOn) {
        YouMe.YouMeVoiceAPI.GetInstance().SetMicrophoneMute(bOn);
    }

    public bool GetMicrophoneMute() {
        return YouMe.YouMeVoiceAPI.GetInstance().GetMicrophoneMute();
    }

    public void PauseChannel() {
        YouMe.YouMeVoiceAPI.GetInstance().PauseChannel();
    }

    public void ResumeChannel() {
        YouMe.YouMeVoiceAPI.GetInstance().ResumeChannel();
    }

    public void JoinChannelMultiMode(int type, string strUserID, string strRoomID) {
    }

    public void SpeakToChannel(string strRoomID) {
        YouMe.YouMeVoiceAPI.GetInstance().SpeakToChannel(strRoomID);
    }

    public void LeaveConference(int type, string strRoomID) {
        // An empty id returns before the API call and leaves both fields unchanged. Type 1 clears
        // m_roomId and any other type clears m_anchorRoomId; for example, LeaveConference(2, "r")
        // clears m_anchorRoomId.
        if (string.IsNullOrEmpty(strRoomID)) {
            Debuger.Log("Leave 房间id不能为空" + strRoomID);
            return;
        }
        Debuger.Log("离开房间id ： " + strRoomID);
        YouMe.YouMeVoiceAPI.GetInstance().LeaveChannelMultiMode(strRoomID);
        if (type == 1) {
            m_roomId = string.Empty;
        } else {
            m_anchorRoomId = string.Empty;
        }
    }

    public void LeaveChannelAll() {
        YouMe.YouMeVoiceAPI.GetInstance().LeaveChannelAll();
        // Both fields are cleared right away, and the LEAVED_ALL callback clears them again.
        m_roomId = string.Empty;
        m_anchorRoomId = string.Empty;
    }

    /// <summary>
    /// 屏蔽或解除屏蔽当前频道内某人的语音
    /// </summary>
    /// <param name="roleId">用户ID</param>
    /// <param name="isOn">是否打开</param>
    public void SetOtherVoiceStatus(string roleId, bool isOn) {

        // 保存
        if (isOn) {
            // m_muteList keeps the last isOn per roleId, where true means the user is blocked.
            // isOn true always records the role, but false only updates an existing entry, so
            // unmuting an unknown role adds nothing. The API gets the inverse: isOn true calls
            // SetListenOtherVoice(roleId, false).
            if (!m_muteList.ContainsKey(roleId))
                m_muteList.Add(roleId, isOn);
            else
                m_muteList[roleId] = isOn;
        } else if (m_muteList.ContainsKey(roleId)) {
            m_muteList[roleId] = isOn;
        }

        YouMe.YouMeVoiceAPI.GetInstance().SetListenOtherVoice(roleId, !isOn);
    }

    public void ClearMuteList() {
        // Listening is restored for every recorded role, including ones already set to false,
        // before the map is emptied.
        var enumerator = m_muteList.GetEnumerator();
        while (enumerator.MoveNext()) {
            YouMe.YouMeVoiceAPI.GetInstance().SetListenOtherVoice(enumerator.Current.Key, true);
        }
        enumerator.Dispose();
        m_muteList.Clear();
    }

    /// <summary>
    /// Only the record is dropped and no API call is made, so the voice setting for that role stays
    /// as it was.
    /// </summary>
    public void RemoveMuteList(string roleId) {
        if(m_muteList.ContainsKey(roleId))
            m_muteList.Remove(roleId);
    }

    public bool GetOtherVoiceStateus(string roleId) {
        if(m_muteList.ContainsKey(roleId))
            return m_muteList[roleId];
        return false;
    }

    [NoToLua]
    public void OnMemberChangeEvent(IParam objParam) {
        YoumeParam param = objParam as YoumeParam;
        if (param == null) {
            Debuger.Log("--------------------游密回调参数错误--------------------------");
            return;
        }
        // Member ids arrive as one comma-separated string and are only logged here.
        string[] sArray = param.m_youmeMsgParam.Split(',');
        if (sArray == null || sArray.Length < 1) {
            return;
        }
        Debuger.Log("OnCommonStatusEvent :_______" + param.m_youmeMsgParam);
        for (int index = 0; index < sArray.Length; index++) {
            Debuger.Log("频道所有用户 ：" + sArray[index]);
        }
    }

    [NoToLua]
    public void OnRequestRestApi(IParam objParam) {
        YoumeParam param = objParam as YoumeParam;
        if (param == null) {
            Debuger.Log("--------------------游密回调参数错误--------------------------");
            return;
        }
    }
    
    public void OnCommonStatusEvent(string strParam) {
        string[] sArray = strParam.Split(',');
        if (sArray == null || sArray.Length != 3) {
            return;
        }
        Debuger.Log("OnCommonStatusEvent :_______" + strParam);
    }
    /// <summary>
    /// 分发游密回调
    /// </summary>
    /// <param name="objParam"></param>
    [NoToLua]
    void CallbackProcess(IParam objParam) {
        YoumeParam param = objParam as YoumeParam;
        if (param == null) {
            Debuger.Log("--------------------游密回调参数错误--------------------------");
            return;
        }
        SplitCallBack(param.m_youmeMsgParam);
    }

    void SplitCallBack(string callbackParam) {
        // The string is expected to hold event code, error code, room id and role id,
        // comma-separated and in that order. For example, "3,0,ROOM,R1" gives event value 3, error
        // value 0, room ROOM and role R1. A non-numeric first or second field makes int.Parse
        // throw.
        string[] sArray = callbackParam.Split(',');
        if (sArray == null) {
            return;
        }
        YouMe.YouMeEvent eventType = (YouMe.YouMeEvent)int.Parse(sArray[0]);
        YouMe.YouMeErrorCode errorCode = (YouMe.YouMeErrorCode)int.Parse(sArray[1]);
        string roomId = sArray[2];
        string roleId = sArray[3];
        // A non-success code is only logged; the switch below still handles the event.
        if (errorCode != YouMe.YouMeErrorCode.YOUME_SUCCESS) {
            Debuger.Log(eventType + ".....游密实时语音错误码...." + errorCode);
        }

        switch (eventType) {
            case YouMe.YouMeEvent.YOUME_EVENT_INIT_OK:
                Debuger.Log(".....游密初始化成功....");
                break;
            case YouMe.YouMeEvent.YOUME_EVENT_INIT_FAILED:
                Debuger.Log(".....游密初始化失败....");
                break;
            case YouMe.YouMeEvent.YOUME_EVENT_JOIN_OK:
                Debuger.Log(".....jin房间...." + roomId);
                EnterRoom(roomId);
                break;
            case YouMe.YouMeEvent.YOUME_EVENT_JOIN_FAILED:
                Debuger.Log(".....进入房间失败....");
                break;
            case YouMe.YouMeEvent.YOUME_EVENT_LEAVED_ONE:
                Debuger.Log(".....离开房间...." + roomId);
                LeaveRoom(roomId);
                break;
            case YouMe.YouMeEvent.YOUME_EVENT_LEAVED_ALL:
                Debuger.Log(".....离开房间所有房间....");
                m_roomId = string.Empty;
                m_anchorRoomId = string.Empty;
                break;
            case YouMe.YouMeEvent.YOUME_EVENT_SPEAK_SUCCESS:
                Debuger.Log("切换频道说话成功" + roomId);
                break;
            case YouMe.YouMeEvent.YOUME_EVENT_SPEAK_FAILED:
                Debuger.Log("切换频道说话失败" + roomId);
                break;
            case YouMe.YouMeEvent.YOUME_EVENT_OTHERS_VOICE_ON:
                Debuger.Err("YOUME_EVENT_OTHERS_VOICE_ON:" + roleId);
                break;
            case YouMe.YouMeEvent.YOUME_EVENT_OTHERS_VOICE_OFF:
                Debuger.Err("YOUME_EVENT_OTHERS_VOICE_OFF:" + roleId);
                break;
            default:
                break;
        }
    }

    public void SetReleaseMicWhenMute(bool isTrue) {
        YouMe.YouMeVoiceAPI.GetInstance().SetReleaseMicWhenMute(isTrue);
    }
    private void EnterRoom(string roomId) {
        int index = roomId.IndexOf("ZLL_");
        // Every join sets the CAudioManager volume to 0.3 and requests the chat log; only ids
        // containing "ZLL_" also become the speaking channel.
        CAudioManager.GetInstance()._SetVolume(0.3f);
        if (index != -1)
            SpeakToChannel(roomId);
        ChatService.GetInstance().ReqChatLog(1);
    }
    private void LeaveRoom(string roomId) {
        CAudioManager.GetInstance()._SetVolume(-1);
        // Passes -1 to CAudioManager; ids containing "ZLL_" clear m_roomId and all others clear
        // m_anchorRoomId.
        int index = roomId.IndexOf("ZLL_");
        if (index != -1)
            m_roomId = string.Empty;
        else
            m_anchorRoomId = string.Empty;

        
    }
    /// <summary>
    /// 请求频道用户数
    /// </summary>
    /// <param name="ChannelID"></param>
    public void RequestChannelUserCount(string ChannelID) {
        m_requestChannelUserCount.AreaID = 0;
        m_requestChannelUserCount.ChannelID = ChannelID;

        YouMe.YouMeVoiceAPI.GetInstance().RequestRestApi("query_talk_channel_user_count",
            JsonUtility.ToJson(m_requestChannelUserCount),
            ref m_userCountId);
    }

    /// <summary>
    /// 请求主播的个人头像
    /// </summary>
    /// <param name="roleId"></param>
    public void RequestAnchorInfo(string roleId) {
        // Only UserID changes; the request goes out as "query_anchor_info", and its id is written
        // through m_anchorInfoId.
        m_youmeRequestAnchorInfo.UserID = roleId;

        YouMe.YouMeVoiceAPI.GetInstance().RequestRestApi("query_anchor_info",
            JsonUtility.ToJson(m_youmeRequestAnchorInfo),
            ref m_anchorInfoId);
    }
}
