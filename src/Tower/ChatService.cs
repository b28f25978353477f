/*
 * Holds the client's chat state and moves chat messages between the player, the game server and
 * the IM service. Outgoing text goes through ReqSendData, which checks the per-channel cooldowns
 * kept in m_channelTime and the world-channel quota, then builds a KChatData from the local role's
 * profile and sends it. Queued messages are sent as JSON over the IM engine by SendTempChatData
 * once a chat or trumpet reply succeeds. Incoming messages come either as server packets
 * (_ResReceiveData, _ResReceiveOfflineData) or as IM JSON (IMResReceiveData into _ChatData). They
 * are filtered by the blacklist, sent on as private or scene events, or kept in bounded
 * per-channel and all-channel lists that GetMsgList returns by reference. InitService must run
 * first, because it registers every handler and loads limits and cooldowns from config.
 */
using System.Collections.Generic;
using System;
using usequencer;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Data.Beans;
using Message;

namespace Tower
{
    public class ChatService {
        /// <summary>
        /// Maps a role id to 1; only the presence of a key matters.
        /// </summary>
        private Dictionary<string,int> m_blackList = new Dictionary<string, int>();

        /// <summary>
        /// Messages for each display channel, keyed by the channel int after any remapping; each
        /// list holds at most m_channelMax entries, and the oldest entry is dropped first.
        /// </summary>
        private Dictionary<int,List<CChatParam>> m_chatChannelMsg = new Dictionary<int, List<CChatParam>>();

        /// <summary>
        /// Upper bound for m_allChatMsg; InitData overwrites this default with config entry 10106.
        /// </summary>
        private int m_maxChatMsgLeng = 20;

        /// <summary>
        /// Upper bound for each list in m_chatChannelMsg; InitData overwrites this default with
        /// config entry 10104.
        /// </summary>
        private int m_channelMax = 5;

        private List<CChatParam>m_allChatMsg =new List<CChatParam>();

        private List<CChatRecord>m_chatRecord = new List<CChatRecord>( );

        private static ChatService instance;

        /// <summary>
        /// Remaining world-channel sends. It is set by the server or by InitChatNum, goes down by
        /// one on each successful ResChat, and at 0 or below ReqSendData refuses world messages.
        /// </summary>
        private int m_worldChatRemainNum = 20;

        private int m_showBubbleMapId = 0;

        /// <summary>
        /// Queue of requests waiting for a successful chat or trumpet reply; SendTempChatData takes
        /// them from the front.
        /// </summary>
        private List<ReqSendData> m_tempChatDataList = new List<ReqSendData>();

        /// <summary>
        /// The voice message waiting for its speech-to-text result; _ConversionMsg or
        /// _DelaySendVoice sends it and then resets this to null.
        /// </summary>
        private ReqSendData m_waitingSendData = null;

        /// <summary>
        /// Timer that _ConversionMsg cancels when it is not 0, so the fallback send does not also
        /// fire.
        /// </summary>
        private ulong m_timerId = 0;

        private int m_lastTabs;

        private int m_guildChatNum;

        private int m_worldChatNum;

        /// <summary>
        /// Millisecond timestamp until which the player is silenced; IsBanned compares it with the
        /// current time.
        /// </summary>
        private long m_bannedTime;

        /// <summary>
        /// Per-channel cooldown state loaded by InitData. Channels missing from this map have no
        /// cooldown.
        /// </summary>
        private Dictionary<EChannelType,ChannelData> m_channelTime = new Dictionary<EChannelType, ChannelData>( );

        /// <summary>
        /// 构造函数
        /// </summary>
        public ChatService()
        {

        }

        /// <summary>
        /// 获取单例
        /// </summary>
        /// <returns></returns>
        public static ChatService GetInstance()
        {
            // Lazily created on the first call and then shared by every caller.
            if (instance == null)
            {
                instance = new ChatService();
            }
            return instance;
        }

        /// <summary>实例化聊天数据模型，注册聊天相应的网络监听</summary>
        public void InitService()
        {
            //接收聊天回包
            Global.g_eventDispatcher.AddEventListener((EEventID)(EServerMsgLowID.ResReceiveData), _ResReceiveData, this);
            // Each server message id is cast into the event id space; all listeners use this
            // instance as owner, so UninitService can remove them together.
            Global.g_eventDispatcher.AddEventListener((EEventID)(EServerMsgLowID.ResPullinBlacklist), _ResPullinBlacklist, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)(EServerMsgLowID.ResPushoutBlacklist), _ResPushoutBlacklist, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)(EServerMsgLowID.ResReceiveOfflineData), _ResReceiveOfflineData, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)(EServerMsgLowID.ResUseTrumpet), _ResUseTrumpet, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)(EServerMsgLowID.ResChat), _ResChat, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)(EServerMsgLowID.ResSetChatNum), _ResSetChatNum, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)(EServerMsgLowID.ResSilent), _ResSilent, this);
            // ConversionMsg is a client event that carries the result of speech-to-text
            // conversion, not a server packet.
            Global.g_eventDispatcher.AddEventListener((EEventID.ConversionMsg), _ConversionMsg, this);

            Global.g_eventDispatcher.AddEventListener((EEventID)(EServerMsgLowID.ResPaySuccess), _ResPaySuccess, this);
            Global.g_eventDispatcher.AddEventListener((EEventID)(EServerMsgLowID.ResCrossDay), _ResCrossDay, this);


            // Limits and cooldowns are loaded after the handlers are registered and are read by
            // every later send and receive.
            InitData();

            
        }

        private void _ResCrossDay(IParam obj)
        {
            // The server id comes back from Lua as a string and is parsed twice; a non-numeric
            // value makes int.Parse throw FormatException.
            string serverId = LuaBrigde.GetInstance().CallLua<string>("GetServerId");

            UnityEngine.Debug.Log("_ResCrossDay      "+serverId+"   "+int.Parse(serverId)/1000+"           时间"+CRole.GetInstance().GetRoleCreateTime());

            // Integer division by 1000 forms the first argument; for example, "12003" becomes 12.
            SDKManager.Singleton.SnakeAnalysisLogin((int.Parse(serverId) / 1000).ToString(), serverId, CRole.GetInstance().GetRoleId(), CRole.GetInstance().GetRoleCreateTime(), CRole.GetInstance().GetLevel(), CRole.GetInstance().GetVipLevel());
        }

        private void _ResPaySuccess(IParam param)
        {
            StaticParam.CNetworkByte netByte = param as StaticParam.CNetworkByte;
            ResPaySuccess msg = MessageTools.deserialize<ResPaySuccess>(netByte.m_content as byte[], netByte.m_len);

            t_payBean payBean = ConfigBean.getBean<t_payBean, int>(msg.PayId);
            // The configured price is multiplied by 10 before it is reported, so t_price 6 becomes
            // 60. An unknown PayId gives a null bean and a NullReferenceException here.
            int money = payBean.t_price*10;

            UnityEngine.Debug.Log("购买成功------------------------------------------------------------------------>>>价格："+money);
            SDKManager.Singleton.SnakeAnalysisPayment(money, CRole.GetInstance().GetLevel(), CRole.GetInstance().GetVipLevel(), msg.order);
        }


        private void _ResSetChatNum(IParam param)
        {
            StaticParam.CNetworkByte netByte = param as StaticParam.CNetworkByte;
            ResSetChatNum msg = MessageTools.deserialize<ResSetChatNum>(netByte.m_content as byte[], netByte.m_len);
            // The server's count replaces the local world-channel quota outright.
            m_worldChatRemainNum = msg.num;
        }

        public void InitChatNum(int num)
        {
            m_worldChatRemainNum = num;
        }

        private void _ResChat(IParam param)
        {
            StaticParam.CNetworkByte netByte = param as StaticParam.CNetworkByte;
            ResChat msg = MessageTools.deserialize<ResChat>(netByte.m_content as byte[], netByte.m_len);
            // On success the quota goes down and the next queued message is sent; on failure the
            // quota is set to 0 so ReqSendData blocks world messages until the server resets it.
            if (msg.success)
            {
                m_worldChatRemainNum--;
                SendTempChatData();
            }
            else
            {
                m_worldChatRemainNum = 0;
                LuaBrigde.GetInstance().OpenButtonTips(1);
            }
        }

        /// <summary>
        /// 注销模块，退游戏liul用
        /// </summary>
        public void UninitService()
        {
            // Removes every handler registered in InitService and empties the blacklist and both
            // message stores.
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            m_blackList.Clear();
            m_chatChannelMsg.Clear();
            m_allChatMsg.Clear();
        }

        /// <summary>
        /// 初始化信息
        /// </summary>
        private void InitData()
        {
            //从配置中读取聊天显示的最大数.
            t_globalBean globalMaxMsg = ConfigBean.getBean<t_globalBean, int>(10104);
            // If config entry 10104 is missing, getBean returns null and this line throws, so
            // InitService fails before the cooldowns load.
            m_channelMax = globalMaxMsg.t_int_param;

            //从配置中读取所有聊天信息的最大数.
            globalMaxMsg = ConfigBean.getBean<t_globalBean, int>(10106);
            m_maxChatMsgLeng = globalMaxMsg.t_int_param;


            //从配置中读取各频道倒计时.
            t_globalBean globalChannelTime = ConfigBean.getBean<t_globalBean, int>(10379);
            if (globalChannelTime != null)
            {
                // The config string has the form "channel+countdown;channel+countdown". For
                // example, "1+5000;3+10000" gives channel 1 a countdown of 5000 and channel 3 a
                // countdown of 10000.
                string[] split = globalChannelTime.t_string_param.Split(';');
                for (int i = 0; i < split.Length; i++)
                {
                    string[] splitTime = split[i].Split('+');
                    // A malformed entry stops parsing; entries read before it stay in the map, and
                    // entries after it are ignored.
                    if (splitTime.Length != 2)
                    {
                        Debuger.Err("频道倒计时配置错误");
                        break;
                    }
                    ChannelData data = new ChannelData();
                    // m_countDown is later added to a millisecond timestamp in GetChannelCD, so it
                    // counts in the same unit.
                    data.m_countDown = int.Parse(splitTime[1]);
                    data.m_lastTime = 0;
                    // Dictionary.Add throws ArgumentException if the same channel appears twice in
                    // the config string.
                    m_channelTime.Add((EChannelType)int.Parse(splitTime[0]), data);
                }
            }

        }

        public void InitByJson(SimpleJSON.JSONArray blackList)
        {
            // The blacklist is rebuilt from scratch; a roleId that repeats in the JSON array makes
            // Add throw ArgumentException.
            m_blackList.Clear();
            for (int i = 0; i < blackList.Count; i++)
            {
                m_blackList.Add((string)blackList[i]["roleId"], 1);
            }
        }


        /// <summary>
        /// 写成跳转用聊天记录,以后发展有需求就添加list
        /// </summary>
        /// <param name="str"></param>
        public void AddChatRecord(string key,string str)
        {
            CChatRecord record = new CChatRecord();
            record.m_key = key;
            record.m_content = str;
            // The list is cleared first, so it never holds more than the latest record.
            m_chatRecord.Clear();
            m_chatRecord.Add(record);
        }

        public List<CChatRecord> GetChatRecord()
        {
            // Returns the live list, not a copy.
            return m_chatRecord;
        }

        private void _DelaySendVoice(IParam obj)
        {
            // This is the fallback path: when conversion does not report back, the voice message
            // is still sent, using text from language entry 114042 or a built-in string.
            if (m_waitingSendData != null)
            {
                t_languageBean bean = ConfigBean.getBean<t_languageBean, int>(114042);
                if (bean != null)
                {
                    m_waitingSendData.data.strContent = bean.t_content;
                }
                else
                {
                    m_waitingSendData.data.strContent = "我听不懂你在说什么!!!";
                }
                _SendVoice(m_waitingSendData);
                m_waitingSendData = null;
            }
            else
            {
                Debuger.Err("等待转换数据异常--------------");
            }
            

        }

        private void _ConversionMsg(IParam obj)
        {
            // The pending fallback timer is cancelled first so the message is not sent a second
            // time through _DelaySendVoice.
            if (m_timerId != 0)
            {
                CTimerManager.GetInstance().RemoveId(m_timerId);
            }
            if (m_waitingSendData != null)
            {
                StaticParam.ChatContentParam msg = obj as StaticParam.ChatContentParam;
                // If the event param is not a ChatContentParam, the message is sent with the
                // content it already had.
                if (msg != null)
                {
                    m_waitingSendData.data.strContent = msg.m_content;
                }
                _SendVoice(m_waitingSendData);
                m_waitingSendData = null;
            }
            else
            {
                Debuger.Err("转换数据被丢弃--------------");
            }
            
        }

        private void _SendVoice(ReqSendData msg)
        {
            byte[] content = MessageTools.Serialize<ReqSendData>(msg);
            NetworkManager.GetInstance().SendToGame((int)EMessageLowID.MSG_IN_GMSRV_CHAT_SEND_V2, content);
            // Sending starts the channel's cooldown so GetChannelCD counts from this moment.
            if (m_channelTime.ContainsKey((EChannelType)(msg.data.channel)))
            {
                m_channelTime[(EChannelType)(msg.data.channel)].m_lastTime = TimeUtils.currentMilliseconds();
            }
        }


        public bool ReqSendData(int channelType, int msgType,string strContent, byte[] bytesContent = null, string receiverId = "-1", string receiverName = "")
        {
            // The cooldown check comes before anything is built; a positive value shows "N
            // seconds" text and sends nothing.
            int cd = this.GetChannelCD((EChannelType)channelType);
            if (cd > 0)
            {
                string tips = "秒后可以发送消息";
                t_languageBean temp = ConfigBean.getBean<t_languageBean, int>((int)ELanguageID.ID_CHAT_CD);
                if (temp != null)
                {
                    tips = temp.t_content;
                }
                // The tip is the remaining seconds followed by the localized suffix, for example
                // "4" and the suffix text.
                LuaBrigde.GetInstance().ShowTip(1, string.Format("{0}{1}", cd, tips));
                return false;
            }


            ReqSendData msg = new ReqSendData();

            if (!string.IsNullOrEmpty(strContent))
            {
                // Enter keys are removed before the text is stored, so the same cleaned text goes
                // both to the server and to the SendChatTxt listeners.
                strContent = ChatTools.RemoveEnterKey(strContent);
            }
            
            KChatData data = ChatDataBuild(channelType, msgType, strContent, bytesContent, receiverId, receiverName);

            msg.data = data;

            msg.data.isShowMsg = true;

            if (msgType == (int)EChatMsgType.Audio_Type)
            {
                // Voice length is computed from the recorded bytes; this step needs bytesContent
                // to hold the audio, not the one-byte array used when none is given.
                msg.data.voiceTime = AudioClipConverter.getTime(msg.data.bytesContent, 8000);
            }


            // The world quota is checked only after the message is built, but nothing goes out
            // while it is 0 or below.
            if (channelType == (int)EChannelType.WorldChannel && m_worldChatRemainNum <= 0)
            {
                LuaBrigde.GetInstance().OpenButtonTips(1);
                return false;
            }

            if (channelType == (int)EChannelType.MarqueeChannel)
            {
                msg.data.isMarquee = true;
            }


            //只有跨服通讯需要用到  YES_CROSS_SERVER
            byte[] content = MessageTools.Serialize<ReqSendData>(msg);
            // Cross-server messages use the separate chat connection with an explicit length;
            // every other channel goes through the game connection.
            if (channelType == (int)EChannelType.CROSS_SERVER)
            {
                NetworkManager.GetChatInstance().SendTo((int)EMessageLowID.MSG_IN_GMSRV_CHAT_SEND_V2, content.Length, content);
            }
            else
            {
                NetworkManager.GetInstance().SendToGame((int)EMessageLowID.MSG_IN_GMSRV_CHAT_SEND_V2, content);
            }

            // Updates the world and guild counters before the cooldown timestamp is set.
            CReqTostrongData(channelType);

            if (m_channelTime.ContainsKey((EChannelType)(channelType)))
            {
                m_channelTime[(EChannelType)(channelType)].m_lastTime = TimeUtils.currentMilliseconds();
                // Listeners hear of the new cooldown only for channels that have one configured.
                Global.g_eventDispatcher.DispatchEvent(EEventID.RefreshChannelActiveState);
            }

            // The pooled TwoParam goes back to the pool right after dispatch, so listeners must
            // copy the channel and text they need.
            TwoParam<int, string> param = CClassCacheManager.New<TwoParam<int,string>>();
            param.value1 = channelType;
            param.value2 = strContent;
            Global.g_eventDispatcher.DispatchEvent(EEventID.SendChatTxt, param);
            CClassCacheManager.Delete(param);

            return true;
        }

        public KChatData ChatDataBuild(int channelType, int msgType, string strContent, byte[] bytesContent = null, string receiverId = "-1", string receiverName = "")
        {
            KChatData data = new KChatData();
            data.senderId = CRole.GetInstance().GetRoleId();
            data.name = CRole.GetInstance().GetNickname();
            data.occupation = CRole.GetInstance().GetProfession();
            data.vipLevel = CRole.GetInstance().GetVipLevel();
            data.level = CRole.GetInstance().GetLevel();
            // Bubble and frame ids come back from Lua as strings; a null or non-numeric value
            // makes int.Parse throw, and no message is built.
            var bubbleId = LuaBrigde.GetInstance().CallLua<string>("GetBubbleId");
            data.fashionType = int.Parse(bubbleId);
            var frameId = LuaBrigde.GetInstance().CallLua<string>("GetFrameId");
            data.IconType = int.Parse(frameId);
            data.revinLv = (int)(CRole.GetInstance().GetPropertyWithType(CDefender.EPropertyType.TRANSFERLEVEL));
            data.isMarquee = false;
            // guildJob is filled only for guild-channel messages and only when the role's job
            // value is not 6; otherwise it keeps the KChatData default.
            if (channelType == (int)EChannelType.GuildChannel && CRole.GetInstance().GetGuildJob() != 6)
            {
                data.guildJob = CRole.GetInstance().GetGuildJob();
            }

            // Channel 0 is sent as channel 1; this remapping happens only here, after the cooldown
            // and quota checks that used the original value.
            if (channelType == 0)
            {
                channelType = 1;
            }
            data.channel = channelType;

            data.msgType = msgType;
            data.strContent = strContent;

            if (bytesContent != null)
            {
                 data.bytesContent = bytesContent;
            }
            else
            {
                // A one-byte array stands in for missing binary content, so bytesContent is never
                // null on an outgoing message.
                data.bytesContent = new byte[1];
            }

            data.receiverId = receiverId;
            data.receiverName = receiverName;
            data.isRichText = true;

            return data;
        }

        public int GetChannelCD(EChannelType currentChannel)
        {
            // Channels without a configured cooldown always report 0, which ReqSendData treats as
            // ready.
            if (!m_channelTime.ContainsKey(currentChannel))
            {
                return 0;
            }
            else
            {
                // The cooldown ends at m_lastTime plus m_countDown in milliseconds. The delta from
                // TimeUtils.CalculateDelta is divided by 1000 and negated, and only a positive
                // result blocks sending. A channel that has never sent has m_lastTime 0.
                return -(int)(TimeUtils.CalculateDelta(m_channelTime[currentChannel].m_lastTime + m_channelTime[currentChannel].m_countDown) / 1000);
            }
        }

        public void SystemChatNumDataBuild()
        {
        }



        /// <summary>
        /// 请求聊天记录查询
        /// </summary>
        /// <param name="type">聊天类型，EChannelType</param>
        public void ReqChatLog(int type)
        {
            // The type is the channel value described in the XML comment above, sent as the whole
            // request.
            byte[] content = MessageTools.Serialize<ReqChatLog>(new ReqChatLog() { type = type });
            NetworkManager.GetInstance().SendToGame((int)EMessageLowID.MSG_IN_GMSRV_CHAT_QUERY_DATA, content);
        }

        /// <summary>
        /// 请求进入聊天房间
        /// </summary>
        /// <param name="roomId"></param>
        public void ReqEnterRoom(string roomId)
        {
            // A null or empty room id is logged and ignored, and no join is attempted.
            if (string.IsNullOrEmpty(roomId))
            {
                Debuger.Log("请求进入房间为空");
                return;
            }
            YoumeIMManager.GetInstance().JoinChatRoom(10, roomId);
        }

        /// <summary>
        /// 请求离开房间
        /// </summary>
        /// <param name="roomId"></param>
        public void ReqLeaveRoom(string roomId)
        {
            // Leaves using the same first argument (10) that ReqEnterRoom joins with; the roomId
            // parameter is not passed on.
            YoumeIMManager.GetInstance().LeaveChatRoom(10);
        }

        /// <summary>
        /// 聊天信息推送
        /// </summary>
        /// <param name="msg"></param>
        private void _ChatData(ResReceiveData msg)
        {
            CChatParam chatData = new CChatParam();
            chatData.m_chatData = msg.data;
            chatData.m_isReading = false;
            // Messages flagged not to show skip all storage and routing, but the marquee block
            // below still runs for them.
            if (chatData.m_chatData.isShowMsg)
            {
                // 黑名单处理
                if (FriendsService.GetInstance().GetIsBlackList(msg.data.senderId))
                {
                    return;
                }

                // Private messages go only to the PrivateChatMsgReceive event and are never stored
                // in the channel lists.
                if (msg.data.channel == (int)EChannelType.PrivateChannel)
                {
                    Global.g_eventDispatcher.DispatchEvent(EEventID.PrivateChatMsgReceive, chatData);
                    return;
                }

                if (msg.data.channel == (int)EChannelType.CurMapChannel)
                {
                    // Current-map messages are kept only while the sender's entity is a CPlayer
                    // known to CEntityManager, so speakers outside the local scene are dropped.
                    CPlayer entityPlayer = CEntityManager.GetInstance().GetEntity(msg.entity) as CPlayer;
                    if (entityPlayer == null)
                    {
                        UnityEngine.Debug.Log("不是同屏玩家消息被抛弃");
                        return;
                    }
                }

                int channel = msg.data.channel;
                // System senders on the server channel are moved to a display channel by their
                // special id: guild system to guild, broadcast to broadcast and system to world.
                // Any other sender stays on the server channel.
                if (msg.data.channel == (int)EChannelType.ServerChannel)
                {
                    if (msg.data.senderId.Equals(((int)EChatSpecialID.ID_SPECIAL_GUILD_SYSTEM).ToString()))
                    {
                        channel = (int)EChannelType.GuildChannel;
                    }
                    else if (msg.data.senderId.Equals(((int)EChatSpecialID.ID_SPECIAL_BROADCAST).ToString()))
                    {
                        channel = (int)EChannelType.BroadcastChannel;
                    }
                    else if (msg.data.senderId.Equals(((int)EChatSpecialID.ID_SPECIAL_SYSTEM).ToString()))
                    {
                        channel = (int)EChannelType.WorldChannel;
                    }
                }


                // Current-map messages never enter the lists; text messages show as a bubble
                // through the speaking player's own dispatcher, and other message types are
                // dropped here.
                if (msg.data.channel == (int)EChannelType.CurMapChannel)
                {
                    if (msg.data.msgType == (int)EChatMsgType.Text_Type)
                    {
                        CPlayer entityPlayer = CEntityManager.GetInstance().GetEntity(msg.entity) as CPlayer;
                        if (entityPlayer != null)
                        {
                            // The shared static param is reused, so its type and content are
                            // overwritten on every scene message.
                            StaticParam.ChatContentParam param = StaticParam.sChatContentParam;
                            param.m_type = msg.data.channel;
                            param.m_content = msg.data.strContent;
                            entityPlayer.GetEventDispatcher().DispatchEvent(EEventID.SceneChatMsg, param);
                        }
                    }

                    return;
                }



                //数据分频道显示
                if (m_chatChannelMsg.ContainsKey(channel))
                {
                    // The per-channel list works as a ring. With m_channelMax 5, a sixth message
                    // removes index 0 before it is appended, so the count stays at 5.
                    if (m_chatChannelMsg[channel].Count >= m_channelMax)
                    {
                        m_chatChannelMsg[channel].RemoveAt(0);
                    }
                }
                else
                {
                    List<CChatParam> msgList = new List<CChatParam>();
                    m_chatChannelMsg.Add(channel, msgList);
                }
                m_chatChannelMsg[channel].Add(chatData);

                //所有聊天信息显示
                if (m_allChatMsg.Count >= m_maxChatMsgLeng)
                {
                    m_allChatMsg.RemoveAt(0);
                }
                m_allChatMsg.Add(chatData);

                //判断是不是公会聊天信息
                if (msg.data.channel == (int)EChannelType.GuildChannel)
                {
                    StaticParam.sGuildMsgState.m_isRead = true;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.GuildMsg, StaticParam.sGuildMsgState);
                }


                Global.g_eventDispatcher.DispatchEvent(EEventID.ChatMsgReceive, chatData);
            }


            if (msg.data.isMarquee)
            {
                // The marquee fields go into a shared static param; every OpenMarquee listener
                // receives the same object, and the next marquee overwrites it.
                StaticParam.sChatMarqueeParam.m_name = msg.data.name;
                StaticParam.sChatMarqueeParam.m_vip = msg.data.vipLevel;

                // A dedicated marquee text wins over the ordinary content when it is present.
                if (string.IsNullOrEmpty(msg.data.strMarqueeContent))
                {
                    StaticParam.sChatMarqueeParam.m_content = msg.data.strContent;
                }
                else
                {
                    StaticParam.sChatMarqueeParam.m_content = msg.data.strMarqueeContent;
                }


               
                StaticParam.sChatMarqueeParam.m_type = msg.data.channel;
                StaticParam.sChatMarqueeParam.m_posType = msg.data.location;
                StaticParam.sChatMarqueeParam.m_marType = msg.data.marqueeType;
                StaticParam.sChatMarqueeParam.m_markind = msg.data.marqueeKind;
                StaticParam.sChatMarqueeParam.m_revinLv = msg.data.revinLv;
                StaticParam.sChatMarqueeParam.m_severId = msg.data.severId;
                StaticParam.sChatMarqueeParam.m_severName = msg.data.severName;
                Global.g_eventDispatcher.DispatchEvent(EEventID.OpenMarquee, StaticParam.sChatMarqueeParam);
            }
        }

        public void InitBannedTime(long time)
        {
            this.m_bannedTime = time;
        }

        public ResReceiveData ChatJsonToData(string str)
        {
            // JsonUtility fills ChatDataJson by field name, and the fields are then copied into a
            // new KChatData; fields not copied keep their defaults.
            ChatDataJson chatJson = UnityEngine.JsonUtility.FromJson<ChatDataJson>(str);

            ResReceiveData resData = new ResReceiveData();

            KChatData data = new KChatData();
            data.IconType = chatJson.IconType;
            data.broadcast = chatJson.broadcast;
            data.channel = chatJson.channel;
            data.effectId = chatJson.effectId;
            data.fashionType = chatJson.fashionType;
            data.guildJob = chatJson.guildJob;
            data.isMarquee = chatJson.isMarquee;
            data.isRichText = chatJson.isRichText;
            data.level = chatJson.level;
            data.location = chatJson.location;
            data.broadcast = chatJson.broadcast;
            data.msgType = chatJson.msgType;
            data.marqueeType = chatJson.marqueeType;
            data.vipLevel = chatJson.vipLevel;
            data.strContent = chatJson.strContent;
            data.name = chatJson.name;
            data.senderId = chatJson.senderId;
            data.receiverId = chatJson.receiverId;
            data.occupation = chatJson.occupation;
            data.isShowMsg = chatJson.isShowMsg;
            data.receiverName = chatJson.receiverName;
            resData.data = data;
            // The sender's entity id travels inside the JSON and becomes resData.entity, which
            // _ChatData uses for current-map checks.
            resData.entity = chatJson.entityId;
            return resData;
        }

        public int IMResReceiveData(string str, string speechContent = "", ulong requestID = 0, string voicePath = "", int voiceTime = 0)
        {
            try
            {
                ResReceiveData resData = ChatJsonToData(str);
                // Optional arguments override the parsed data only when they hold a value, except
                // voiceTime, which is always set and so becomes 0 when the caller omits it.
                if (requestID != 0)
                {
                    resData.data.requestID = requestID;
                }

                if (!string.IsNullOrEmpty(voicePath))
                {
                    resData.data.voicePath = voicePath;
                }

                if (!string.IsNullOrEmpty(speechContent))
                {
                    resData.data.strContent = speechContent;
                }
                resData.data.voiceTime = voiceTime;

                _ChatData(resData);
                // Returns the channel as parsed from the JSON, before any server-channel remapping
                // inside _ChatData.
                return resData.data.channel;
            }
            catch (Exception e)
            {
                // Any failure while parsing or routing is logged together with the raw string and
                // reported as channel 0.
                Debuger.Err(str);
                Debuger.Err(e.Message,e.StackTrace);
                return 0;

            }
           
            
        }

        private void _ResReceiveData(IParam param)
        {
            StaticParam.CNetworkByte netByte = param as StaticParam.CNetworkByte;
            ResReceiveData msg = MessageTools.deserialize<ResReceiveData>(netByte.m_content as byte[], netByte.m_len);

            // 黑名单处理
            if (FriendsService.GetInstance().GetIsBlackList(msg.data.senderId))
            {
                return;
            }

            
            // Enter keys are removed from incoming text here, while the IM path through _ChatData
            // keeps the text as received.
            msg.data.strContent = ChatTools.RemoveEnterKey(msg.data.strContent);
            
            CChatParam chatData = new CChatParam();
            chatData.m_chatData = msg.data;
            chatData.m_isReading = false;



            if (msg.data.channel == (int)EChannelType.PrivateChannel)
            {
                Global.g_eventDispatcher.DispatchEvent(EEventID.PrivateChatMsgReceive, chatData);
                return;
            }

            int channel = msg.data.channel;
            // Only guild-system messages are remapped on this path; other system senders stay on
            // the server channel.
            if (msg.data.channel == (int)EChannelType.ServerChannel && msg.data.senderId.Equals(((int)EChatSpecialID.ID_SPECIAL_GUILD_SYSTEM).ToString()))
            {
                channel = (int)EChannelType.GuildChannel;
            }

            //数据分频道显示
            if (m_chatChannelMsg.ContainsKey(channel))
            {
                if (m_chatChannelMsg[channel].Count >= m_channelMax)
                {
                    m_chatChannelMsg[channel].RemoveAt(0);
                }
            }
            else
            {
                List<CChatParam> msgList = new List<CChatParam>();
                m_chatChannelMsg.Add(channel, msgList);
            }
            m_chatChannelMsg[channel].Add(chatData);


            //所有聊天信息显示
            if (m_allChatMsg.Count >= m_maxChatMsgLeng)
            {
                m_allChatMsg.RemoveAt(0);
            }
            m_allChatMsg.Add(chatData);



            //判断是不是动态字条信息
            if (msg.data.isMarquee)
            {
                // Only name, vip, content, type and kind are written here. The shared marquee
                // param's other fields keep whatever the last marquee wrote.
                StaticParam.sChatMarqueeParam.m_name = msg.data.name;
                StaticParam.sChatMarqueeParam.m_vip = msg.data.vipLevel;
                if (string.IsNullOrEmpty(msg.data.strMarqueeContent))
                {
                    StaticParam.sChatMarqueeParam.m_content = msg.data.strContent;
                }
                else
                {
                    StaticParam.sChatMarqueeParam.m_content = msg.data.strMarqueeContent;
                }

               
                StaticParam.sChatMarqueeParam.m_type = msg.data.channel;

                StaticParam.sChatMarqueeParam.m_markind = msg.data.marqueeKind;
                Global.g_eventDispatcher.DispatchEvent(EEventID.OpenMarquee, StaticParam.sChatMarqueeParam);
            }


            //判断是不是公会聊天信息
            if (msg.data.channel == (int)EChannelType.GuildChannel)
            {
                StaticParam.sGuildMsgState.m_isRead = true;
                Global.g_eventDispatcher.DispatchEvent(EEventID.GuildMsg, StaticParam.sGuildMsgState);
            }

            Global.g_eventDispatcher.DispatchEvent(EEventID.ChatMsgReceive, chatData);
        }

        /// <summary>
        /// 加入黑名单
        /// </summary>
        /// <param name="roleId"></param>
        public void ReqPullinBlacklist(string roleId)
        {
            byte[] content = MessageTools.Serialize<ReqPullinBlacklist>(new ReqPullinBlacklist() { roleId = roleId });
            NetworkManager.GetInstance().SendToGame((int)EMessageLowID.MSG_IN_GMSRV_CHAT_ADD_BLACKLIST, content);
        }

        private void _ResPullinBlacklist(IParam param)
        {
            StaticParam.CNetworkByte netByte = param as StaticParam.CNetworkByte;
            ResPullinBlacklist msg = MessageTools.deserialize<ResPullinBlacklist>(netByte.m_content as byte[], netByte.m_len);

            // The ContainsKey guard makes a repeated confirmation harmless, where Add alone would
            // throw.
            if (!m_blackList.ContainsKey(msg.roleID))
            {
                m_blackList.Add(msg.roleID, 1);
            }
        }

        /// <summary>
        /// 移除黑名单
        /// </summary>
        /// <param name="roleId"></param>
        public void ReqPushoutBlacklist(string roleId)
        {
            byte[] content = MessageTools.Serialize<ReqPushoutBlacklist>(new ReqPushoutBlacklist() { roleId = roleId });
            NetworkManager.GetInstance().SendToGame((int)EMessageLowID.MSG_IN_GMSRV_CHAT_DEL_BLACKLIST, content);
        }

        private void _ResPushoutBlacklist(IParam param)
        {
            StaticParam.CNetworkByte netByte = param as StaticParam.CNetworkByte;
            ResPushoutBlacklist msg = MessageTools.deserialize<ResPushoutBlacklist>(netByte.m_content as byte[], netByte.m_len);

        }

        private void _ResReceiveOfflineData(IParam param)
        {
            StaticParam.CNetworkByte netByte = param as StaticParam.CNetworkByte;
            ResReceiveOfflineData msg = MessageTools.deserialize<ResReceiveOfflineData>(netByte.m_content as byte[], netByte.m_len);
            
            // Each entry is checked against the blacklist and has its enter keys removed. Only
            // private-channel entries reach listeners; this loop does not store entries from other
            // channels.
            for (int i = 0; i < msg.dataList.Count; i++)
            {
                // 黑名单处理
                if (FriendsService.GetInstance().GetIsBlackList(msg.dataList[i].senderId))
                {
                    continue;
                }

                msg.dataList[i].strContent = ChatTools.RemoveEnterKey(msg.dataList[i].strContent);
                CChatParam chatData = new CChatParam();
                chatData.m_chatData = msg.dataList[i];
                chatData.m_isReading = false;



                if (msg.dataList[i].channel == (int)EChannelType.PrivateChannel)
                {
                    Global.g_eventDispatcher.DispatchEvent(EEventID.PrivateChatMsgReceive, chatData);
                    continue;
                }

            }

        }

        public List<CChatParam> GetMsgList(EChannelType type)
        {
            // AllChannel returns the live all-message list. For any other channel an empty list is
            // created and stored on first request, so the caller keeps the same instance that
            // later messages are appended to.
            if (type == EChannelType.AllChannel)
            {
                return m_allChatMsg;
            }
            if (!m_chatChannelMsg.ContainsKey((int)type))
            {
                m_chatChannelMsg.Add((int)type, new List<CChatParam>());
            }
            return m_chatChannelMsg[(int)type];
        }

        /// <summary>
        /// 邀请队伍
        /// </summary>
        /// <param name="roleId"></param>
        public void ReqInviteTeam(string roleId)
        {
            // The collection initializer adds roleId to the request's existing roleIds collection
            // instead of replacing it.
            byte[] content = MessageTools.Serialize<ReqInviteTeam>(new ReqInviteTeam() { roleIds = { roleId } });
            NetworkManager.GetInstance().SendToGame((int)EMessageLowID.MSG_IN_GMSRV_ROOM_INVITE, content);
        }



        /// <summary>
        /// 加入队伍
        /// </summary>
        /// <param name="roleId"></param>
        public void ReqJoinTeam(string roleId)
        {
            byte[] content = MessageTools.Serialize<ReqJoinTeam>(new ReqJoinTeam() { roleId = roleId });
            NetworkManager.GetInstance().SendToGame((int)EMessageLowID.MSG_IN_GMSRV_ROOM_APPLY, content);
        }


        /// <summary>
        /// 直接加入队伍
        /// </summary>
        /// <param name="teamId"></param>
        public void ReqInjectTeam(int teamId)
        {
            byte[] content = MessageTools.Serialize<ReqRequestJoinTeam>(new ReqRequestJoinTeam() { teamIds = teamId });
            NetworkManager.GetInstance().SendToGame((int)EMessageLowID.MSG_IN_GMSRV_REQUEST_JOIN_ROOM, content); ;
        }

        public Dictionary< string,int> GetBlackList()
        {
            // Returns the live dictionary, so changes made by the caller affect later blacklist
            // lookups.
            return m_blackList;

        }

        public void Get()
        {
            
        }

        /// <summary>
        /// 请求是用小喇叭
        /// </summary>
        public void ReqUseTrumpet()
        {
            ReqUseTrumpet msg = new ReqUseTrumpet();

            byte[] content = MessageTools.Serialize<ReqUseTrumpet>(msg);
            NetworkManager.GetInstance().SendToGame((int)EMessageLowID.MSG_IN_GMSRV_CHAT_USE_TRUMPET, content);
        }

        public void _ResUseTrumpet(IParam param)
        {
            StaticParam.CNetworkByte netByte = param as StaticParam.CNetworkByte;
            ResUseTrumpet msg = MessageTools.deserialize<ResUseTrumpet>(netByte.m_content as byte[], netByte.m_len);
            // A successful trumpet reply sends the next queued message; a failed one shows
            // language text 129006, which throws if that entry is missing.
            if (msg.success)
            {
                SendTempChatData();
            }
            else
            {
                LuaBrigde.GetInstance().ShowTip(1, ConfigBean.getBean<t_languageBean, int>(129006).t_content);
            }
        }

        private void SendTempChatData()
        {
            // An empty queue makes this a no-op, so a success reply with nothing queued changes
            // nothing.
            if (m_tempChatDataList == null || m_tempChatDataList.Count == 0)
            {
                return;
            }
            ReqSendData msg = m_tempChatDataList[0];
            string strJson = ChatDataToJson(msg.data);

            
            // The entry is removed before sending, so a failed send does not retry it.
            m_tempChatDataList.RemoveAt(0);
            
            YoumeIMManager.GetInstance().SetLastParam(strJson);
            YIMEngine.ErrorCode errorCode;
            // While silenced the message is not sent to the IM engine; the manager's
            // lastAudioParam is replayed locally through IMResReceiveData and the result counts as
            // Success.
            if (IsBanned())
            {
                errorCode = YIMEngine.ErrorCode.Success;
                int _channelType = IMResReceiveData(YoumeIMManager.GetInstance().lastAudioParam);
                if (_channelType == (int)EChannelType.WorldChannel)
                {
                    SystemChatNumDataBuild();

                }
            }
            else
            {
                errorCode = YoumeIMManager.GetInstance().SendTextMessage(msg.data.channel, msg.data.msgType, strJson, msg.data.receiverId);
            }

            // Only a successful send, real or local, updates the counters and starts the channel
            // cooldown.
            if (errorCode == YIMEngine.ErrorCode.Success)
            {
                CReqTostrongData(msg.data.channel);
                if (m_channelTime.ContainsKey((EChannelType)(msg.data.channel)))
                {
                    m_channelTime[(EChannelType)(msg.data.channel)].m_lastTime = TimeUtils.currentMilliseconds();
                }
            }
        }

        public bool IsBanned()
        {
            // Banned only while the stored millisecond timestamp is still in the future; 0 means
            // not banned.
            return m_bannedTime - TimeUtils.currentMilliseconds() > 0;
        }

        public void ReqChat()
        {
            ReqChat msg = new ReqChat();
            byte[] content = MessageTools.Serialize<ReqChat>(msg);
            NetworkManager.GetInstance().SendToGame((int)EMessageLowID.MSG_IN_GMSRV_CHAT_REQ_CHAT, content);
        }

        public void CReqTostrongData(int tyep)
        {
            // Each counter moves only from 0 to 1, once; channels other than world and guild leave
            // both counters unchanged.
            if (tyep == (int)EChannelType.WorldChannel)
            {
                if (m_worldChatNum != 0)
                {
                    return;
                }
                m_worldChatNum++;
            }
            else if (tyep == (int)EChannelType.GuildChannel)
            {
                if (m_guildChatNum != 0)
                {
                    return;
                }
                m_guildChatNum++;
            }
            else
            {
                return;
            }
            
        }

        private string ChatDataToJson(KChatData data)
        {
            // A null message becomes an empty string rather than JSON.
            if (data == null)
            {
                return string.Empty;
            }

            ChatDataJson json = new ChatDataJson();

            json.IconType = data.IconType;
            json.broadcast = data.broadcast;
            json.channel = data.channel;
            json.effectId = data.effectId;
            json.fashionType = data.fashionType;
            json.guildJob = data.guildJob;
            json.isMarquee = data.isMarquee;
            json.isRichText = data.isRichText;
            json.level = data.level;
            json.location = data.location;
            json.broadcast = data.broadcast;
            json.msgType = data.msgType;
            json.marqueeType = data.marqueeType;
            json.vipLevel = data.vipLevel;
            json.strContent = data.strContent;
            json.name = data.name;
            json.senderId = data.senderId;
            json.receiverId = data.receiverId;
            json.occupation = data.occupation;
            // The entity id is taken from the local role, not from data, so ChatJsonToData on the
            // receiving side can find the sender's entity.
            json.entityId = CRole.GetInstance().GetEntityID();
            json.isShowMsg = data.isShowMsg;
            json.receiverName = data.receiverName;

            // The JSON is pretty-printed; ChatJsonToData reads the same field names back.
            return UnityEngine.JsonUtility.ToJson(json, true);
        }

        public void ReqSilent()
        {
            ReqSilent msg = new ReqSilent();
            byte[] content = MessageTools.Serialize<ReqSilent>(msg);
            NetworkManager.GetInstance().SendToGame((int)EMessageLowID.MSG_IN_GMSRV_CHAT_REQ_SILENT, content);
        }

        public void _ResSilent(IParam param)
        {
            StaticParam.CNetworkByte netByte = param as StaticParam.CNetworkByte;
            ResSilent msg = MessageTools.deserialize<ResSilent>(netByte.m_content as byte[], netByte.m_len);
            // The server sends the silence end time as a string of milliseconds; a non-numeric
            // value makes long.Parse throw and leaves the old ban time unchanged.
            m_bannedTime = long.Parse(msg.time);
        }

        public void ReqSay(int type, string str)
        {
            // Sends the type and text unchanged in a single request to the face-say message id.
            byte[] content = MessageTools.Serialize<ReqSay>(new ReqSay() { type = type, text = str });
            NetworkManager.GetInstance().SendToGame((int)EMessageLowID.MSG_IN_GMSRV_FACE_SAY,content);
        }
    }
}
