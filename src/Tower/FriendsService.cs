/*
 * Keeps the client's social state in memory and in step with the game server: friends, strangers,
 * blacklist, enemies, recent contacts, pending friend applications, recommendations and per-player
 * private chat history. Req* methods serialize a request message and send it under a numeric
 * message id. The Res* handlers, registered on the global event dispatcher by InitService,
 * deserialize each reply, move FriendChatData entries between the online and offline lists, and
 * rebroadcast UI events such as AddFriend, RemoveFriend, UpdateFriendData and FriendPrompt. A full
 * friend list reply clears everything, rebuilds every list and then merges in the locally saved
 * recent contacts. A recent contact is often the same FriendChatData object as the entry in its
 * category list, so an in-place edit shows in both.
 */
using Message;
using Mosframe;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// One shared instance is handed out by GetInstance. The dispatcher callbacks bind to whichever
    /// instance calls InitService, so that instance must be the one readers query.
    /// </summary>
    public class FriendsService
    {
        /// <summary>
        /// Created on the first GetInstance call. Nothing in this class resets it, so UninitService
        /// clears the data but keeps the object.
        /// </summary>
        private static FriendsService instance;
        /// <summary>
        /// Friend entries have m_type 0. The add paths file an onlineState of 0 as offline and any
        /// other value as online, while the refresh path files only state 1 as online.
        /// </summary>
        private List<FriendChatData> m_offlineFriendList = new List<FriendChatData>();
        private List<FriendChatData> m_onlineFriendList = new List<FriendChatData>();
        /// <summary>
        /// Stranger entries have m_type 1. Players restored from the saved recent-contact file
        /// without a known entry are also tagged 1, but they are not added here.
        /// </summary>
        private List<FriendChatData> m_offlineStrangerList = new List<FriendChatData>();
        private List<FriendChatData> m_onlineStrangerList = new List<FriendChatData>();
        /// <summary>
        /// Blacklist entries have m_type 2. They are kept in step with the roleId set in m_backList
        /// on add, remove and full reload.
        /// </summary>
        private List<FriendChatData> m_offlinBlackList = new List<FriendChatData>();
        private List<FriendChatData> m_onlineBlackList = new List<FriendChatData>();
        /// <summary>
        /// Enemy entries have m_type 4. This is one list with no online/offline split, kept in
        /// Compare order by SortEnemy.
        /// </summary>
        private List<FriendChatData> m_enemyList = new List<FriendChatData>();
        /// <summary>
        /// Index 0 is the most recent contact. AddRecentContact inserts at the front, and
        /// SaveRecentContact writes only the first 10 entries to disk.
        /// </summary>
        private List<FriendChatData> m_recentContact = new List<FriendChatData>();
        /// <summary>
        /// Holds the roleIds of blacklisted players for a constant-time lookup in GetIsBlackList.
        /// The int value is always 1 and is never read.
        /// </summary>
        private Dictionary<string, int> m_backList = new Dictionary<string, int>();
        /// <summary>
        /// Incoming friend applications. _ResFriendList replaces this reference with the server's
        /// list, so a list fetched earlier through GetApplyList stops reflecting later changes.
        /// </summary>
        private List<FriendData> m_applyList = new List<FriendData>();
        /// <summary>
        /// Holds at most 3 entries, because _ResFriendsRecommended stops copying once it reaches
        /// that count.
        /// </summary>
        private List<FriendData> m_friendRecommendedList = new List<FriendData>();
        /// <summary>
        /// Chat history keyed by the other player's roleId. An entry's m_isReading flag drives
        /// IsPrompt. Clear does not touch this map, so history survives a full list reload; only
        /// RemoveChatData drops it.
        /// </summary>
        private Dictionary<string, PlayerChatData> m_playerChatDataMap = new Dictionary<string, PlayerChatData>();
        public static FriendsService GetInstance()
        {
            if (instance == null)
            {
                instance = new FriendsService();
            }
            return instance;
        }
        public FriendsService() { }
        /// <summary>
        /// Every handler is registered with this object as owner, so UninitService can detach them
        /// all with a single RemoveEventListenerOfObj call. Replies that arrive before this runs
        /// are not handled.
        /// </summary>
        public void InitService()
        {
            Global.g_eventDispatcher.AddEventListener(EEventID.ResFriendList,_ResFriendList,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResFriendsRecommended,this._ResFriendsRecommended,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResRefreshFriendData,this._ResRefreshFriendData,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResAddFriend,this._ResAddFriend,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResRemoveFriend,this._ResRemoveFriend,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResAddApplyFriend,this._ResAddApplyFriend,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResAddStranger,this._ResAddStranger,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResRemoveApply,this._ResRemoveApply,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResAddBlacklist,this._ResAddBlacklist,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResRemoveStranger,this._ResRemoveStranger,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResRemoveBlacklist,this._ResRemoveBlacklist,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResPrivateChat,this._ResPrivateChat,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.PrivateChatMsgReceive,this._PrivateChatMsgReceive,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResAddEnemy,this._ResAddEnemy,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResRemoveEnemy,this._ResRemoveEnemy,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResChangeIntimacy,this._ResChangeIntimacy,this);
            Global.g_eventDispatcher.AddEventListener(EEventID.ResGiveGiftTime, this._ResGiveGiftTime, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.FriendPrompt,_UpdateRed,this);
        }
        /// <summary>
        /// Refreshes the red dots from current state rather than from the event's m_isPrompt value.
        /// Type 1 means unread private chat according to IsPrompt; type 2 means there is at least
        /// one pending application. Other types, such as the 4 raised on enemy removal, are
        /// ignored.
        /// </summary>
        void _UpdateRed(IParam obj)
        {
            // FriendPrompt is raised with the shared StaticParam.sPromptParam. A param of any
            // other type leaves this null, and nothing is updated.
            StaticParam.PromptParam param = obj as StaticParam.PromptParam;
            if (param!=null)
            {
                if (param.m_type==1)
                {
                    LuaBrigde.GetInstance().FriendRed(1,IsPrompt ());
                }else if(param.m_type==2)
                {
                    LuaBrigde.GetInstance().FriendRed(2,GetApplyList().Count>0);
                }
            }
        }
        /// <summary>
        ///请求赠送礼物
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="itemId"></param>
        public void ReqGiveGift(string roleId,int itemId,int itemNum)//成功回复1241118
        {
            // itemNum is copied into the message field named itemnum. The reply updates
            // m_floweCount through _ResGiveGiftTime.
            byte[] content=MessageTools.Serialize<Message.ReqGiveGift>(new Message.ReqGiveGift(){roleId=roleId,itemId=itemId,itemnum=itemNum});
            NetworkManager.GetInstance().SendToGame(1242113,content);
        }
        /// <summary>
        /// //请求删除仇人
        /// </summary>
        /// <param name="roleId"></param>
        public void ReqRemoveEnemy(string roleId)//成功回复ResRemoveEnemy
        {
            // The server's answer reaches _ResRemoveEnemy, which drops the player from
            // m_enemyList.
            byte[] content = MessageTools.Serialize<Message.ReqRemoveEnemy>(new Message.ReqRemoveEnemy() { roleId = roleId });
            NetworkManager.GetInstance().SendToGame(1242114, content);
        }
        /// <summary>
        /// 请求获取最近联系人
        /// </summary>
        /// <param name="roleList"></param>
        public void ReqRecentContacts(List<string> roleList)
        {
            // A null or empty list sends nothing. ReadRecentContact calls this even when every
            // saved contact was resolved locally and the list is empty.
            if(roleList == null || roleList.Count == 0)
            {
                return;
            }
            // Each roleId becomes an entry of the repeated contact field, in the order given.
            ReqRecentContacts req = new ReqRecentContacts();
            for (int i = 0; i < roleList.Count; i++)
            {
                req.contact.Add(roleList[i]);
            }
            byte[] content = MessageTools.Serialize<ReqRecentContacts>(req);
            NetworkManager.GetInstance().SendToGame(1242111, content);
        }
        /// <summary>
        /// 请求添加陌生人
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="isPrivateChat"></param>
        public void ReqAddStranger(string roleId, bool isPrivateChat = false)
        {
            // _PrivateChatMsgReceive calls this with isPrivateChat false when a message arrives
            // from a player not found in any local list. _ResAddStranger then creates the entry.
            byte[] content = MessageTools.Serialize<Message.ReqAddStranger>(new Message.ReqAddStranger() { strangerRoleId = roleId,isPrivateChat=isPrivateChat });
            NetworkManager.GetInstance().SendToGame(1242110, content);
        }
        /// <summary>
        /// 请求删除好友
        /// </summary>
        /// <param name="roleId"></param>
        public void ReqRemoveFriend(string roleId,bool isTips=true)
        {
           // With the default isTips true, nothing is sent. The shared sFrindTipsParam is filled
           // and FriendTips is raised, so the request goes out only when a listener calls back
           // with isTips false.
           if (isTips)
            {
                StaticParam.sFrindTipsParam.roleId = roleId;
                StaticParam.sFrindTipsParam.type = FriendReqType.RemoveFriend;
                Global.g_eventDispatcher.DispatchEvent(EEventID.FriendTips, StaticParam.sFrindTipsParam);
                return;
            }
            byte[] content = MessageTools.Serialize<Message.ReqRemoveFriend>(new Message.ReqRemoveFriend() { roleId = roleId });
            NetworkManager.GetInstance().SendToGame(1242108, content);
        }
        /// <summary>
        /// 请求增加黑名单
        /// </summary>
        /// <param name="roleId"></param>
        public void ReqAddBlacklist(string roleId,bool isTips=true)
        {
            // Follows the same two-step pattern as ReqRemoveFriend: the default call only raises
            // FriendTips with type AddBlacklist, and the message is sent only when isTips is
            // false.
            if (isTips)
            {
                StaticParam.sFrindTipsParam.roleId = roleId;
                StaticParam.sFrindTipsParam.type = FriendReqType.AddBlacklist;
                Global.g_eventDispatcher.DispatchEvent(EEventID.FriendTips, StaticParam.sFrindTipsParam);
                return;
            }
            byte[] content = MessageTools.Serialize<Message.ReqAddBlacklist>(new Message.ReqAddBlacklist() { roleId = roleId });
            NetworkManager.GetInstance().SendToGame(1242107, content);
        }

        /// <summary>
        /// 请求从黑名单中删除
        /// </summary>
        /// <param name="roleId"></param>
        public void ReqRemoveBlacklist(string roleId)
        {
            // The target goes into the message field friendRoleID. The reply handler
            // _ResRemoveBlacklist reads blacklistId from the response.
            byte[] content = MessageTools.Serialize<Message.ReqRemoveBlacklist>(
                new Message.ReqRemoveBlacklist() { friendRoleID = roleId });
            NetworkManager.GetInstance().SendToGame(1242106, content);
        }
        /// <summary>
        /// 处理好友申请
        /// </summary>
        /// <param name="isApply"></param>
        /// <param name="rolesId"></param>
        public void ReqHandleApply(bool isApply, List<string> rolesId)
        {
            // rolesId must not be null, because its Count is read directly. Each application is
            // removed from m_applyList right away, before the server answers, and one isApply
            // value applies to every id in the batch.
            ReqHandleApply req = new ReqHandleApply();
            for (int i = 0; i < rolesId.Count; i++)
            {
                req.roleIds.Add(rolesId[i]);
                // PopApplyList drops only the first entry with that roleId. No FriendPrompt is
                // raised here, so the application red dot changes only on a later prompt or a full
                // reload.
                PopApplyList(rolesId[i]);
            }
            req.isApply = isApply;
            byte[] content = MessageTools.Serialize<ReqHandleApply>(req);
            NetworkManager.GetInstance().SendToGame(
                1242104, content);
        }
        /// <summary>
        /// 请求好友推荐
        /// </summary>
        public void ReqFriendsRecommended()
        {
            // The request has no fields set. The reply replaces the whole recommendation list in
            // _ResFriendsRecommended.
            ReqFriendsRecommended req=new ReqFriendsRecommended();
            byte[] content=MessageTools.Serialize<ReqFriendsRecommended>(req);
            NetworkManager.GetInstance().SendToGame(1242101, content);
        }
        /// <summary>
        /// 通过玩家ID申请成为好友
        /// </summary>
        /// <param name="roleId"></param>
        public void ReqApplyAddFriend(string roleId)
        {
            // The target is chosen by roleId here, while ReqApplyAddFriendByName sends a display
            // name. Each kind of request uses its own message id.
            byte[] content=MessageTools.Serialize<ReqApplyAddFriend>(new ReqApplyAddFriend(){roleID=roleId});
            NetworkManager.GetInstance().SendToGame(1242102, content);
        }
        /// <summary>
        /// 通过昵称申请成为好友
        /// </summary>
        /// <param name="name"></param>
        public void ReqApplyAddFriendByName(string name)
        {
            byte[] content=MessageTools.Serialize<ReqApplyAddFriendByName>(new ReqApplyAddFriendByName() { roleName = name});
            NetworkManager.GetInstance().SendToGame(1242103,content);
        }
        /// <summary>
        /// 可以从陌生人列表删除
        /// </summary>
        /// <param name="roleId"></param>
        public void ReqRemoveStranger(string roleId)
        {
            // The reply handler _ResRemoveStranger looks for the player in the online stranger
            // list first, then in the offline one.
            byte[] content = MessageTools.Serialize<ReqRemoveStranger>(new ReqRemoveStranger() { friendRoleId = roleId });
            NetworkManager.GetInstance().SendToGame(1242105, content);

        }
        /// <summary>
        /// Adds the player to a blacklist list chosen by onlineState and records the roleId in
        /// m_backList. Any existing friend or stranger entry for the same player stays where it is.
        /// </summary>
        void _ResAddBlacklist(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResAddBlacklist res = MessageTools.deserialize<ResAddBlacklist>((byte[])data.m_content, data.m_len);
            FriendChatData frData = new FriendChatData();
            frData.m_friendData = res.friendData;
            frData.m_type = 2;
            if (res.friendData.onlineState == 0)
            {
                m_offlinBlackList.Add(frData);
            }
            else
            {
                m_onlineBlackList.Add(frData);
            }
            // The check avoids Dictionary.Add throwing on a roleId that the full list load or an
            // earlier reply already recorded.
            if (!m_backList.ContainsKey(res.friendData.roleId))
            {
                m_backList.Add(res.friendData.roleId, 1);
            }
            // AddFriend is shared by all categories. Listeners tell them apart by m_type, which is
            // 2 here.
            Global.g_eventDispatcher.DispatchEvent(EEventID.AddFriend, frData);

        }
        /// <summary>
        /// Appends the applicant without a duplicate check, so a repeated reply lists the same
        /// player twice. Prompt type 2 makes _UpdateRed recompute the application red dot.
        /// </summary>
        void _ResAddApplyFriend(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResAddApplyFriend res=MessageTools.deserialize<ResAddApplyFriend>((byte[])data.m_content, data.m_len);
            m_applyList.Add(res.applyInfo);
            StaticParam.sPromptParam.m_type = 2;
            Global.g_eventDispatcher.DispatchEvent(EEventID.FriendPrompt, StaticParam.sPromptParam);
        }
        /// <summary>
        /// Only the first matching application is removed. Prompt type 2 then refreshes the
        /// application red dot.
        /// </summary>
        void _ResRemoveApply(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResRemoveApply res = MessageTools.deserialize<ResRemoveApply>((byte[])data.m_content, data.m_len);
            PopApplyList(res.applyRoleId);
            StaticParam.sPromptParam.m_type = 2;
            Global.g_eventDispatcher.DispatchEvent(EEventID.FriendPrompt, StaticParam.sPromptParam);
        }
        /// <summary>
        /// Looks in the online friend list first and falls back to the offline one. The recent
        /// contact and chat history are dropped in every case, even when no friend entry is found.
        /// </summary>
        void _ResRemoveFriend(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResRemoveFriend res=MessageTools.deserialize<ResRemoveFriend>((byte[])data.m_content, data.m_len);
            FriendChatData friendData = PopOnlineFriends(res.roleID);
            PopRecentContact(res.roleID);
            RemoveChatData(res.roleID);
            if (friendData == null)
            {
                friendData = PopofflineFriends(res.roleID);
            }
            if (friendData != null)
            {
                // m_type is reset to 0 before RemoveFriend is raised, so listeners treat the entry
                // as a friend.
                friendData.m_type = 0;
                Global.g_eventDispatcher.DispatchEvent(EEventID.RemoveFriend, friendData);

            }
            // Removing chat history can remove the last unread conversation, so IsPrompt is
            // evaluated again after RemoveChatData.
            StaticParam.sPromptParam.m_type = 1;
            StaticParam.sPromptParam.m_isPrompt = IsPrompt();
            Global.g_eventDispatcher.DispatchEvent(EEventID.FriendPrompt, StaticParam.sPromptParam);
        }
        /// <summary>
        /// Looks in the online stranger list first, then the offline one. Unlike friend removal,
        /// this leaves recent contacts and chat history in place.
        /// </summary>
        void _ResRemoveStranger(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResRemoveStranger res = MessageTools.deserialize<ResRemoveStranger>((byte[])data.m_content, data.m_len);
            FriendChatData sData = PopOnlineStranger(res.strangerRoleId);
            if (sData == null)
            {
                sData = PopOfflineStranger(res.strangerRoleId);
            }
            if (sData != null)
            {
                sData.m_type = 1;
                Global.g_eventDispatcher.DispatchEvent(EEventID.RemoveFriend, sData);
            }
            StaticParam.sPromptParam.m_type = 1;
            StaticParam.sPromptParam.m_isPrompt = IsPrompt();
            Global.g_eventDispatcher.DispatchEvent(EEventID.FriendPrompt, StaticParam.sPromptParam);
        }
        /// <summary>
        /// Removes the player from whichever blacklist list holds them and from m_backList. No
        /// FriendPrompt is raised on this path.
        /// </summary>
        void _ResRemoveBlacklist(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResRemoveBlacklist res = MessageTools.deserialize<ResRemoveBlacklist>((byte[])data.m_content, data.m_len);
            FriendChatData bData= PopOnlineBlackList(res.blacklistId);
            if (bData == null)
            {
                bData=PopOfflineBlackList(res.blacklistId);
            }
            if (bData!=null)
            {
                bData.m_type = 2;
                Global.g_eventDispatcher.DispatchEvent(EEventID.RemoveFriend,bData);
            }
            // Runs even when no list entry was found, so GetIsBlackList stops reporting the player
            // either way.
            if (m_backList.ContainsKey(res.blacklistId))
            {
                m_backList.Remove(res.blacklistId);
            }

        }
        /// <summary>
        /// Creates a new friend entry from the reply. Any stranger entry with the same roleId stays
        /// in the stranger lists, while a recent contact with that roleId is retyped to 0 in place.
        /// </summary>
        void _ResAddFriend(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResAddFriend res=MessageTools.deserialize<ResAddFriend>((byte[])data.m_content,data.m_len);
            FriendChatData fcData = new FriendChatData();
            fcData.m_friendData = res.friendData;
            // At most one recommendation is removed, because the loop breaks right after RemoveAt,
            // so no index shift is skipped.
            for (int i = 0; i < m_friendRecommendedList.Count; i++)
            {
                if (fcData.m_friendData.roleId==m_friendRecommendedList[i].roleId)
                {
                    m_friendRecommendedList.RemoveAt(i);
                    Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateFriendRecommended, null);
                    break;
                }
            }
            fcData.m_type = 0;
            if (res.friendData.onlineState == 0)
            {
                m_offlineFriendList.Add(fcData);
            }
            else
            {
                m_onlineFriendList.Add(fcData);
            }
            // This updates an existing recent-contact entry but never adds one. A new friend who
            // is not already a recent contact does not appear there.
            bool isOk = UpdateRecentContactData(fcData.m_friendData.roleId, fcData.m_friendData, 0);
            SortFriend ();
            Global.g_eventDispatcher.DispatchEvent(EEventID.AddFriend, fcData);
        }
        /// <summary>
        /// Files the new stranger by onlineState and makes sure it appears in the recent contacts.
        /// </summary>
        void _ResAddStranger(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResAddStranger res=MessageTools.deserialize<ResAddStranger>((byte[])data.m_content,data.m_len);
            FriendChatData fcData = new FriendChatData();
            fcData.m_friendData = res.stranger;
            fcData.m_type = 1;
            if (res.stranger.onlineState == 0)
            {
                m_offlineStrangerList.Add(fcData);
            }
            else
            {
                m_onlineStrangerList.Add(fcData);
            }
            // When the roleId is already a recent contact, that entry is updated in place and
            // keeps its position. Otherwise the new entry goes to the front and the list is saved
            // to disk.
            bool isOk = UpdateRecentContactData(fcData.m_friendData.roleId, fcData.m_friendData, 1);
            if (!isOk)
            {
                AddRecentContact(fcData);
            }
            Global.g_eventDispatcher.DispatchEvent(EEventID.AddFriend, fcData);
        }
        /// <summary>
        /// Looks for the player in four lists in turn: online friends, offline friends, online
        /// strangers, offline strangers. Each lookup runs only while frData is still null, and its
        /// else branch handles whatever the previous lookup found. A player in none of these lists,
        /// such as a blacklisted or enemy-only player, is not changed and no event is raised.
        /// </summary>
        void _ResRefreshFriendData(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResRefreshFriendData res=MessageTools.deserialize<ResRefreshFriendData>((byte[])data.m_content,data.m_len);
            FriendChatData frData= PopOnlineFriends(res.friendData.roleId);
            if (frData==null)
            {
                frData=PopofflineFriends(res.friendData.roleId);
            }
            else
            {
                // Reached when the player was in the online friend list. Only state 1 keeps them
                // online; any other value, for example 0 or 2, moves them to the offline friend
                // list.
                if (res.friendData.onlineState == 1)
                {
                    m_onlineFriendList.Add(frData);
                }
                else
                {
                    m_offlineFriendList.Add(frData);
                }
                // The entry is re-filed first and its data replaced afterwards. Because the same
                // object may also sit in m_recentContact, the recent-contact entry is updated
                // again through UpdateRecentContactData.
                frData.m_friendData = res.friendData;
                bool isOk = UpdateRecentContactData(frData.m_friendData.roleId, frData.m_friendData, 0);
                SortFriend();
                Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateFriendData, frData);
                return;
            }
            if (frData==null)
            {
                frData=PopOnlineStranger(res.friendData.roleId);
            }
            else
            {
                // Reached when the player was found in the offline friend list. The entry is
                // re-filed into the friend lists by the new state, then the friend lists are
                // re-sorted.
                frData.m_friendData = res.friendData;
                if (res.friendData.onlineState == 1)
                {
                    m_onlineFriendList.Add(frData);
                }
                else
                {
                    m_offlineFriendList.Add(frData);
                }
                bool isOk = UpdateRecentContactData(frData.m_friendData.roleId, frData.m_friendData, 0);
                SortFriend();
                Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateFriendData, frData);
                return;
            }
            if (frData==null)
            {
                frData=PopOfflineStranger(res.friendData.roleId);
            }
            else
            {
                // Reached when the player was found in the online stranger list. The entry goes
                // back into a stranger list by the new state and keeps type 1 in the recent
                // contacts.
                if (res.friendData.onlineState == 1)
                {
                    m_onlineStrangerList.Add(frData);
                }
                else
                {
                    m_offlineStrangerList.Add(frData);
                }
                frData.m_friendData = res.friendData;
                bool isOk = UpdateRecentContactData(frData.m_friendData.roleId, frData.m_friendData, 1);
                SortFriend();
                Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateFriendData, frData);
                return;
            }
            if (frData!=null)
            {
                // Reached when the player was found only in the offline stranger list.
                frData.m_friendData=res.friendData;
                if (res.friendData.onlineState == 1)
                {
                    m_onlineStrangerList.Add(frData);
                }
                else
                {
                    m_offlineStrangerList.Add(frData);
                }
                bool isOk = UpdateRecentContactData(frData.m_friendData.roleId, frData.m_friendData, 1);
                SortFriend();
                Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateFriendData, frData);
            }
        }
        /// <summary>
        /// The reply is read with the ResRemoveFriend layout and its roleID field. Prompt type 4 is
        /// raised, which _UpdateRed ignores, and no RemoveFriend event is raised for enemies.
        /// </summary>
        void _ResRemoveEnemy(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResRemoveFriend res = MessageTools.deserialize<ResRemoveFriend>((byte[])data.m_content, data.m_len);
            FriendChatData friendData = PopEnemy(res.roleID);
            if (friendData != null)
            {
                SortEnemy();

            }
            StaticParam.sPromptParam.m_type = 4;
            StaticParam.sPromptParam.m_isPrompt = IsPrompt();
            Global.g_eventDispatcher.DispatchEvent(EEventID.FriendPrompt, StaticParam.sPromptParam);

        }
        /// <summary>
        /// The reply is read with the ResAddFriend layout. The entry is appended without a
        /// duplicate check, and the whole list is re-sorted so online enemies stay ahead. No UI
        /// event is raised here.
        /// </summary>
        void _ResAddEnemy(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResAddFriend res = MessageTools.deserialize<ResAddFriend>((byte[])data.m_content, data.m_len);
            FriendChatData fcData = new FriendChatData();
            fcData.m_friendData = res.friendData;
            fcData.m_type = 4;
            // A recent contact with this roleId is retyped to 4 in place. A new recent contact is
            // not added.
            UpdateRecentContactData(fcData.m_friendData.roleId, fcData.m_friendData, 4);
            m_enemyList.Add(fcData);
            SortEnemy();
        }
        void _ResFriendsRecommended(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResFriendsRecommended  res=MessageTools.deserialize<ResFriendsRecommended>((byte[])data.m_content,data.m_len);
            // Clearing first means the server's answer fully replaces the old recommendations.
            m_friendRecommendedList.Clear();
            for (int i = 0; i < res.recommends.Count; i++)
            {
                // Caps the list at 3. For example, 5 recommendations keep the first 3, and 2 keep
                // both.
                if (m_friendRecommendedList.Count == 3)
                {
                    break;
                }
                m_friendRecommendedList.Add(res.recommends[i]);

            }
            Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateFriendRecommended, null);
        }
        /// <summary>
        ///获得赠送好友礼物次数返回 1241118
        /// </summary>
        /// <param name="obj"></param>
        public void _ResGiveGiftTime(IParam obj)
        {
            // Stores the count that GetFlowerCount returns; each reply overwrites the previous
            // value. UpdateGiveGiftTime carries no data, so listeners read the count through
            // GetFlowerCount.
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResGiveGiftTime res = MessageTools.deserialize<ResGiveGiftTime>((byte[])data.m_content, data.m_len);
            m_floweCount = res.flowerCount;
            Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateGiveGiftTime, null);
        }
        /// <summary>
        ///重置好友亲密度返回 1241113
        /// </summary>
        /// <param name="obj"></param>
        void _ResChangeIntimacy(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResChangeIntimacy res = MessageTools.deserialize<ResChangeIntimacy>((byte[])data.m_content, data.m_len);
            // Only the -1 result matters here. It ends the handler when the player is in neither
            // friend list, so UpdateIntimacy below always finds the entry.
            int index= GetFriendIndex(res.roleId);
            if (index == -1)
            {
                Debug.Log("找不到好友");
                return;
            }
            // The entry is edited in place. Since intimacy is the first key in SortFriend, both
            // friend lists are re-sorted afterwards.
            FriendChatData friendData= UpdateIntimacy(res.roleId,res.intimacy);           
            UpdateRecentContactData(res.roleId, friendData.m_friendData, 0);
            SortFriend();
            Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateFriendData, friendData);
        }

        /// <summary>
        /// Searches online friends, then offline friends. It returns the changed entry, or null
        /// when the roleId is in neither list.
        /// </summary>
        FriendChatData UpdateIntimacy(string roleId, int intimacy)
        {
            for (int i = 0; i < m_onlineFriendList.Count; i++)
            {
                if (m_onlineFriendList[i].m_friendData.roleId.Equals(roleId))
                {
                    m_onlineFriendList[i].m_friendData.intimacy = intimacy;
                    return m_onlineFriendList[i];
                }
            }

            for (int i = 0; i < m_offlineFriendList.Count; i++)
            {
                if (m_offlineFriendList[i].m_friendData.roleId.Equals(roleId))
                {
                    m_offlineFriendList[i].m_friendData.intimacy = intimacy;
                    return m_offlineFriendList[i];
                }
            }
            return null;
        }

        #region ResponseHandlers

        /// <summary>
        /// Stays 0 until the first _ResGiveGiftTime reply. Clear leaves it as it is.
        /// </summary>
        int m_floweCount;
        /// <summary>
        /// Rebuilds all local state from the server. Each category's entries are split by
        /// onlineState (0 means offline, anything else online), blacklisted ids go into m_backList,
        /// and enemies are sorted. Recent contacts are then restored from disk, the friend lists
        /// are sorted, and both red dots are pushed directly to the Lua bridge.
        /// </summary>
        void _ResFriendList(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResFriendList res = MessageTools.deserialize<ResFriendList>((byte[])data.m_content, data.m_len);
            //先清除本地数据
            this.Clear();
            for (int i = 0; i < res.friendList.Count; i++)
            {
                FriendChatData fData = new FriendChatData();
                fData.m_friendData = res.friendList[i];
                fData.m_type = 0;
                if (res.friendList[i].onlineState == 0)
                {
                    m_offlineFriendList.Add(fData);
                }
                else
                {
                    m_onlineFriendList.Add(fData);
                }
            }
            for (int i = 0; i < res.strangerList.Count; i++)
            {
                FriendChatData fData = new FriendChatData();
                fData.m_friendData = res.strangerList[i];
                fData.m_type = 1;
                if (res.strangerList[i].onlineState == 0)
                {
                    m_offlineStrangerList.Add(fData);
                }
                else
                {
                    m_onlineStrangerList.Add(fData);
                }
            }
            for (int i = 0; i < res.blackList.Count; i++)
            {
                FriendChatData fData = new FriendChatData();
                fData.m_friendData = res.blackList[i];
                fData.m_type = 2;
                if (res.blackList[i].onlineState == 0)
                {
                    m_offlinBlackList.Add(fData);
                }
                else
                {
                    m_onlineBlackList.Add(fData);
                }
                if (!m_backList.ContainsKey(res.blackList[i].roleId))
                {
                    m_backList.Add(res.blackList[i].roleId, 1);
                }
            }
            for (int i = 0; i < res.enemyList.Count; i++)
            {
                FriendChatData fData = new FriendChatData();
                fData.m_friendData = res.enemyList[i];
                fData.m_type = 4;
                m_enemyList.Add(fData);
                // Sorting after every add gives the same final order as sorting once after the
                // loop.
                SortEnemy();
            }
            // This must come after the lists are filled. ReadRecentContact resolves saved ids
            // through FindRoleId, so a contact found here shares its FriendChatData object with
            // the category list.
            ReadRecentContact();
            SortFriend();
            // Takes the server's list object itself. Earlier Clear of the old list has no effect
            // on it, and later PopApplyList calls edit this object.
            m_applyList = res.applyList;
            LuaBrigde.GetInstance().FriendRed(1, IsPrompt());
            LuaBrigde.GetInstance().FriendRed(2, (GetApplyList().Count>0));//红点
        }

        /// <summary>
        /// Handles one private message, whether sent or received. The other player's roleId is the
        /// receiver when the local player sent it and the sender otherwise. The message is appended
        /// to that player's history, then the player's entry is found in online friends, offline
        /// friends, enemies, online strangers or offline strangers, in that order. The entry is
        /// marked, moved to the front of the recent contacts and reported with UpdateChat. If it is
        /// in none of these lists, a stranger add is requested.
        /// </summary>
        void _PrivateChatMsgReceive(IParam obj)
        {
            // This is a direct cast, so a param of another type throws InvalidCastException
            // instead of being skipped.
            CChatParam aa = (CChatParam)obj;
            string roleId=String.Empty ;
            if (aa.m_chatData.senderId.Equals(CRole.GetInstance().GetRoleId()))
            {
                roleId = aa.m_chatData.receiverId;
            }
            else
            {
                roleId = aa.m_chatData.senderId;
            }
            AddChatData(roleId, aa);
            // The unread flag is set only for incoming messages. If the local player "A" sends to
            // "B", roleId is "B" and senderId is "A", so no prompt is raised.
            if (aa.m_chatData.senderId==roleId)
            {
                SetPlayerIsReading(roleId, true);
            }

            FriendChatData data= PopOnlineFriends(roleId);
            if (data==null)
            {
                data = PopofflineFriends(roleId);
            }
            else
            {
                // Reached when the player was in the online friend list. The entry goes back at
                // the end of that list, which stays out of SortFriend order until the next sort.
                data.m_isReading = true;
                m_onlineFriendList.Add(data);
                FriendChatData rData=PopRecentContact(roleId);
                AddRecentContact(data);
                Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateChat, data);
                return;
            }
            if (data==null)
            {
                data = PopEnemy(roleId);
            }
            else
            {
                // Reached when the player was in the offline friend list. It is re-added to the
                // same list and moved to the front of the recent contacts, and the recent contacts
                // are saved.
                m_offlineFriendList.Add(data);
                FriendChatData rData=PopRecentContact(roleId);
                AddRecentContact(data);
                data.m_isReading = true;
                Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateChat, data);
                return;
            }

            if (data==null)
            {
                data = PopOnlineStranger(roleId); 
            }
            else
            {
                // Reached when the player was an enemy. The entry is re-added, and SortEnemy
                // restores the online-first order.
                m_enemyList.Add(data);
                SortEnemy();
                FriendChatData rData = PopRecentContact(roleId);
                AddRecentContact(data);
                data.m_isReading = true;
                Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateChat, data);
                return;
            }
           
            if (data==null)
            {
                data = PopOfflineStranger(roleId); 
            }
            else
            {
                // Reached when the player was found in the online stranger list.
                m_onlineStrangerList.Add(data);
                data.m_isReading = true;
                FriendChatData rData=PopRecentContact(roleId);
                AddRecentContact(data);
                Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateChat, data);
                return;
            }
            
            if (data!=null)
            {
                 // Reached when the player was found only in the offline stranger list.
                 m_offlineStrangerList.Add(data);
                FriendChatData rData=PopRecentContact(roleId);
                AddRecentContact(data);
                data.m_isReading = true;
                Global.g_eventDispatcher.DispatchEvent(EEventID.UpdateChat, data);
            }else{
                // The player is in no list. The server is asked to add them as a stranger, and the
                // history stored above stays in m_playerChatDataMap.
                ReqAddStranger(roleId,false);
            }
        }
        /// <summary>
        /// Opens the friend chat window through the Lua bridge for the roleId in the reply, passing
        /// it in the shared sOpenFriendWndParam. A null or empty roleId does nothing.
        /// </summary>
        void _ResPrivateChat(IParam obj)
        {
            StaticParam.CNetworkByte data = obj as StaticParam.CNetworkByte;
            ResPrivateChat res = MessageTools.deserialize<ResPrivateChat>((byte[])data.m_content, data.m_len);
            if (!string.IsNullOrEmpty(res.roleId))
            {
                StaticParam.sOpenFriendWndParam.roleId = res.roleId;
                LuaBrigde.GetInstance().OpenWindow("Mailfriend/wnd_friendDT", "wnd_Sgp_haoyou_bg", StaticParam.sOpenFriendWndParam);
            }

        }

        #endregion
        void SortEnemy()
        {
            m_enemyList.Sort(Compare);
        }
        /// <summary>
        /// Online players (state 1) come first. Among players with the same state, a higher level
        /// comes first, because level 50 against 30 gives 30 - 50 = -20 and puts the level 50
        /// player first. Equal levels fall back to a string comparison of roleId.
        /// </summary>
        int Compare(FriendChatData a, FriendChatData b)
        {
            if (a.m_friendData.onlineState != b.m_friendData.onlineState)
            {
                return a.m_friendData.onlineState == 1 ? -1 : 1;
            }
            if (a.m_friendData.level != b.m_friendData.level)
            {
                return b.m_friendData.level - a.m_friendData.level;
            }
            return a.m_friendData.roleId.CompareTo(b.m_friendData.roleId);
        }
        /// <summary>
        /// Both friend lists are ordered by ascending intimacy, then ascending level, then
        /// roleName. For example, intimacy 10 against 40 gives 10 - 40 = -30, so the friend with
        /// intimacy 10 comes first.
        /// </summary>
        void SortFriend()
        {
            m_onlineFriendList.Sort(
delegate(FriendChatData a, FriendChatData b)
{
    if (a.m_friendData.intimacy != b.m_friendData.intimacy)
    {
        return a.m_friendData.intimacy - b.m_friendData.intimacy;
    }
    if (a.m_friendData.level != b.m_friendData.level)
    {
        return a.m_friendData.level - b.m_friendData.level;
    }
    return a.m_friendData.roleName.CompareTo(b.m_friendData.roleName);
}
);
            m_offlineFriendList.Sort(
delegate(FriendChatData a, FriendChatData b)
{
    if (a.m_friendData.intimacy != b.m_friendData.intimacy)
    {
        return a.m_friendData.intimacy - b.m_friendData.intimacy;
    }
    if (a.m_friendData.level != b.m_friendData.level)
    {
        return a.m_friendData.level - b.m_friendData.level;
    }
    return a.m_friendData.roleName.CompareTo(b.m_friendData.roleName);
}
);

        }
        /// <summary>
        /// 从在线好友列表中提取指定roleID的玩家
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public FriendChatData PopOnlineFriends(string roleId)
        {
            // Like the other Pop methods, this removes and returns the first entry with that
            // roleId, or returns null when none matches. A null roleId throws
            // NullReferenceException because Equals is called on it.
            FriendChatData obj = null;
            for (int i = 0; i < m_onlineFriendList.Count; i++)
            {
                if (roleId.Equals(m_onlineFriendList[i].m_friendData.roleId))
                {
                    obj = m_onlineFriendList[i];
                    m_onlineFriendList.RemoveAt(i);
                    return obj;
                }
            }
            return obj;
        }
        /// <summary>
        /// 从离线好友列表中提取指定roleID的玩家
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public FriendChatData PopofflineFriends(string roleId)
        {
            // Same remove-and-return pattern as PopOnlineFriends, applied to the offline friend
            // list.
            FriendChatData obj = null;
            for (int i = 0; i < m_offlineFriendList.Count; i++)
            {
                if (roleId.Equals(m_offlineFriendList[i].m_friendData.roleId))
                {
                    obj = m_offlineFriendList[i];
                    m_offlineFriendList.RemoveAt(i);
                    return obj;
                }
            }
            return obj;
        }
        /// <summary>
        /// 从离线陌生人列表中提取指定roleID的玩家
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public FriendChatData PopOfflineStranger(string roleId)
		{
			// Removes and returns the first matching offline stranger. Nothing else refers to the
			// list position, so removing the entry has no other effect here.
			FriendChatData obj = null;
			for (int i = 0; i < m_offlineStrangerList.Count; i++)
			{
				if (roleId.Equals(m_offlineStrangerList[i].m_friendData.roleId))
				{
                    obj = m_offlineStrangerList[i];
                    m_offlineStrangerList.RemoveAt(i);
                    return obj;
                }
			}
			return obj;
		}
        /// <summary>
        /// 从在线陌生人列表中提取指定roleID的玩家
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
		public FriendChatData PopOnlineStranger(string roleId)
		{
			// Removes and returns the first matching online stranger, or null.
			FriendChatData obj = null;
			for (int i = 0; i < m_onlineStrangerList.Count; i++)
			{
				if (roleId.Equals(m_onlineStrangerList[i].m_friendData.roleId))
				{
                    obj = m_onlineStrangerList[i];
                    m_onlineStrangerList.RemoveAt(i);
                    return obj;
                }
			}
			return obj;
		}
        /// <summary>
        /// The first message from a player creates that player's PlayerChatData. Later messages are
        /// appended to the same list, in arrival order.
        /// </summary>
        private void AddChatData(string roleId,CChatParam data)
        {
            if (m_playerChatDataMap.ContainsKey(roleId))
            {
                m_playerChatDataMap[roleId].m_chatList.Add(data);
            }
            else
            {
                PlayerChatData chatData = new PlayerChatData();
                chatData.m_chatList.Add(data);
                m_playerChatDataMap.Add(roleId, chatData);
            }
        }
        /// <summary>
        /// 删除聊天记录
        /// </summary>
        /// <param name="roleId"></param>
        public void RemoveChatData(string roleId)
        {
            // A null roleId is checked first because Dictionary.ContainsKey throws
            // ArgumentNullException on a null key.
            if (roleId!=null&&m_playerChatDataMap.ContainsKey(roleId))
            {
               m_playerChatDataMap.Remove(roleId);
            }
        }
        /// <summary>
        /// Returns the live PlayerChatData object, so adding to its m_chatList changes the stored
        /// history. It returns null for an unknown or null roleId.
        /// </summary>
        public PlayerChatData GetPlayerChatData(string roleId)
        {
            if (roleId!=null&&m_playerChatDataMap.ContainsKey(roleId))
            {
                return m_playerChatDataMap[roleId];
            }
            return null;
        }
        /// <summary>
        /// 设置指定玩家打开聊天界面状态
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="isReading"></param>
        public void SetPlayerIsReading(string roleId, bool isReading)
        {
            // Does nothing for a player with no stored chat. Otherwise it raises prompt type 1
            // carrying the roleId, and _UpdateRed recomputes the red dot from all conversations
            // rather than trusting isReading alone.
            if (roleId!=null&&m_playerChatDataMap.ContainsKey(roleId))
            {
                m_playerChatDataMap [roleId].m_isReading=isReading;
                StaticParam.sPromptParam.m_type = 1;
                StaticParam.sPromptParam.m_isPrompt = isReading;
                StaticParam.sPromptParam.m_roleId = roleId;
                Global.g_eventDispatcher.DispatchEvent(EEventID.FriendPrompt, StaticParam.sPromptParam);
            }
        }
        /// <summary>
        ///从离线黑名单列表中提取指定RoleID黑名单
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public FriendChatData PopOfflineBlackList(string roleId)
        {
            // Removes the entry from the offline blacklist list only. m_backList is updated by the
            // caller, as in _ResRemoveBlacklist.
            FriendChatData obj = null;
            for (int i = 0; i < m_offlinBlackList.Count; i++)
            {
                if (roleId.Equals(m_offlinBlackList[i].m_friendData.roleId))
                {
                    obj = m_offlinBlackList[i];
                    m_offlinBlackList.RemoveAt(i);
                    return obj;
                }
            }
            return obj;
        }
        /// <summary>
        ///从在线黑名单列表中提取指定RoleID黑名单
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public FriendChatData PopOnlineBlackList(string roleId)
        {
            // Removes and returns the first match from the online blacklist list, or null.
            // m_backList is not touched here.
            FriendChatData obj = null;
            for (int i = 0; i < m_onlineBlackList.Count; i++)
            {
                if (roleId.Equals(m_onlineBlackList[i].m_friendData.roleId))
                {
                    obj = m_onlineBlackList[i];
                    m_onlineBlackList.RemoveAt(i);
                    return obj;
                }
            }
            return obj;
        }
        /// <summary>
        /// 从未处理的好友申请队列中提取指定roleID的玩家
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public FriendData PopApplyList(string roleId)
        {
            // Removes one application per call, so a roleId listed twice needs two calls.
            FriendData obj = null;
            for (int i = 0; i < m_applyList.Count; i++)
            {
                if (roleId.Equals(m_applyList[i].roleId))
                {
                    obj = m_applyList[i];
                    m_applyList.RemoveAt(i);
                    return obj;
                }
            }
            return obj;
        }
        /// <summary>
        /// 从仇人列表中提取指定roleID的玩家
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        private FriendChatData PopEnemy(string roleId)
        {
            // The comparison is called on the stored roleId, so a null roleId returns null instead
            // of throwing.
            for (int i = 0; i < m_enemyList.Count; i++)
            {
                if (m_enemyList[i].m_friendData.roleId.Equals(roleId))
                {
                    FriendChatData data = m_enemyList[i];
                    m_enemyList.RemoveAt(i);
                    return data;
                }
            }
            return null;
        }
        /// <summary>
        /// Overwrites the data and type of every recent contact with that roleId and reports
        /// whether any matched. It never adds an entry and never saves to disk.
        /// </summary>
        private bool UpdateRecentContactData(string roleId, FriendData data, int type)
        {
            bool flag = false;
            for (int i = 0; i < m_recentContact.Count; i++)
            {
                if (m_recentContact[i].m_friendData.roleId.Equals(roleId))
                {
                    flag = true;
                    m_recentContact[i].m_friendData = data;
                    m_recentContact[i].m_type = type;
                }
            }
            return flag;
        }
        /// <summary>
        /// 从最近联系人中提取指定roleID的玩家
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        private FriendChatData PopRecentContact(string roleId)
        {
            // Removes by object reference after the search and does not save to disk. Every caller
            // here follows it with AddRecentContact, which saves.
            FriendChatData data = null;
            for (int i = 0; i < m_recentContact.Count; i++)
            {
                if (roleId.Equals(m_recentContact[i].m_friendData.roleId))
                {
                    data = m_recentContact[i];
                    break;
                }
            }
            if (data != null)
            {
                m_recentContact.Remove(data);
            }
            return data;
        }
        private void AddRecentContact(FriendChatData data)
        {
            // Drops every entry with the same roleId; the i-- makes the next step recheck the slot
            // the removal shifted into. For example, [X, Y, X] plus a new X leaves [Y] after the
            // loop and [X, Y] after the insert.
            for (int i = 0; i != m_recentContact.Count; i++)
            {
                if (m_recentContact[i].m_friendData.roleId == data.m_friendData.roleId)
                {
                    m_recentContact.RemoveAt(i--);
                }
            }
            m_recentContact.Insert(0, data);
            SaveRecentContact();
        }
        /// <summary>
        /// 检查最近联系人中是否存在该玩家
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public FriendChatData IsRecentContact(string roleId)
        {
            // Returns the stored entry, not a copy, or null when the roleId is not a recent
            // contact.
            for (int i = 0; i < m_recentContact.Count; i++)
            {
                if( m_recentContact[i].m_friendData.roleId == roleId)
                    {
                        return m_recentContact[i];
                    }
            }
            return null;
        }
        /// <summary>
        /// 查找所有玩家中是否存在该玩家
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public FriendChatData FindRoleId(string roleId)
        {
            // Searches strangers before friends and online before offline. Blacklist and enemy
            // entries are never searched, so they count as unknown here and in GetFriendData.
            for (int i = 0; i < m_onlineStrangerList.Count; i++)
            {
                if (m_onlineStrangerList [i].m_friendData.roleId == roleId)
                {
                    return m_onlineStrangerList [i];
                }
            }

            for (int i = 0; i < m_offlineStrangerList.Count; i++)
            {
                if (m_offlineStrangerList [i].m_friendData.roleId == roleId)
                {
                    return m_offlineStrangerList [i];
                }
            }
            for (int i = 0; i < m_onlineFriendList.Count; i++)
            {
                if (m_onlineFriendList [i].m_friendData.roleId == roleId)
                {
                    return m_onlineFriendList [i];
                }
            }

            for (int i = 0; i < m_offlineFriendList.Count; i++)
            {
                if (m_offlineFriendList [i].m_friendData.roleId == roleId)
                {
                    return m_offlineFriendList [i];
                }
            }
            return null;
        }
        private void SaveRecentContact()
        {
            if (m_recentContact == null)
            {
                return;
            }
            // Stores the FriendData of each contact, in order with the most recent first.
            ContactList list = new ContactList();
            for (int i = 0; i != m_recentContact.Count; i++)
            {
                list.m_contactList.Add(m_recentContact[i].m_friendData);
            }
            // Keeps only the 10 most recent contacts. For example, 13 contacts give
            // RemoveRange(10, 3).
            if (list.m_contactList.Count > 10)
            {
                list.m_contactList.RemoveRange(10, list.m_contactList.Count-10);
            }            
            // The file name includes the local roleId, so each role on the device keeps its own
            // contact file.
            CChatDataSave.WriteBinaryStream(list, "My" + CRole.GetInstance().GetRoleId(), ".data");
        }
        private void ReadRecentContact()
        {
            // A missing file, or an object that is not a ContactList, leaves m_recentContact
            // unchanged.
            object obj = CChatDataSave.ReadBinaryStream("My" + CRole.GetInstance().GetRoleId(), ".data");
            if (obj == null)
            {
                return;
            }
            ContactList list = obj as ContactList;
            if (list != null)
            {
                List<string> roleIdList = new List<string>();
                for (int i = 0; i < list.m_contactList.Count; i++)
                {
                    // A saved player who is still a stranger or friend reuses the live list entry,
                    // so later list edits also show in the recent contacts.
                    FriendChatData data = FindRoleId(list.m_contactList[i].roleId);
                    if (data == null)
                    {
                        // Unknown players are restored as offline strangers with type 1 and are
                        // only placed in m_recentContact. Their ids are gathered so the server can
                        // be asked for current data.
                        data = new FriendChatData();
                        list.m_contactList[i].onlineState = 0;
                        data.m_friendData = list.m_contactList[i];
                        data.m_type = 1;
                        roleIdList.Add(list.m_contactList[i].roleId);
                        m_recentContact.Add(data);
                    }
                    else
                    {
                        m_recentContact.Add(data);
                    }

                }
                ReqRecentContacts(roleIdList);
            }                     
        }
        /// <summary>
        /// 是否提示未读消息
        /// </summary>
        /// <returns></returns>
        public bool IsPrompt()
        {
            // Returns true as soon as any conversation has m_isReading set. With an empty chat
            // map, the result is false.
            foreach (string roleId in m_playerChatDataMap.Keys)
            {
                if (m_playerChatDataMap[roleId].m_isReading)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 获取黑名单在线列表
        /// </summary>
        /// <returns></returns>
        public List<FriendChatData> GetOnlineBlackList()
        {
            // These getters return the live lists. A caller that adds, removes or sorts them
            // changes this service's state directly.
            return m_onlineBlackList;
        }
        /// <summary>
        /// 获取黑名单离线列表
        /// </summary>
        /// <returns></returns>
        public List<FriendChatData> GetOfflineBlackList()
        {
            return m_offlinBlackList;
        }
        /// <summary>
        /// 获取陌生人在线列表
        /// </summary>
        /// <returns></returns>
        public List<FriendChatData> GetOnlineStrangerList()
        {
            return m_onlineStrangerList;
        }
        /// <summary>
        /// 获取陌生人离线列表
        /// </summary>
        /// <returns></returns>
        public List<FriendChatData> GetOfflineStrangerList()
        {
            return m_offlineStrangerList;
        }
        /// <summary>
        /// 获取好友在线列表
        /// </summary>
        /// <returns></returns>
        public List<FriendChatData> GetOnlineList()
        {
            return m_onlineFriendList;
        }
        /// <summary>
        /// 获取最近联系人列表
        /// </summary>
        /// <returns></returns>
        public List<FriendChatData> GetRecentContact()
        {
            return m_recentContact;
        }
        /// <summary>
        /// 获取仇人列表
        /// </summary>
        /// <returns></returns>
        public List<FriendChatData> GetEnemyList()
        {
            return m_enemyList;
        }
        /// <summary>
        /// 获取最近联系人在线人数
        /// </summary>
        /// <returns></returns>
        public int GetContactOnlineNum()
        {
            // Only onlineState 1 counts as online here. The add paths, by contrast, treat any
            // nonzero state as online when choosing a list.
            int num = 0;
            for (int i = 0; i < m_recentContact.Count; i++)
            {
                if (m_recentContact[i].m_friendData.onlineState == 1)
                {
                    num++;
                }
            }
            return num;
        }
        /// <summary>
        /// 获取仇人在线人数
        /// </summary>
        /// <returns></returns>
        public int GetEnemyOnlineNum()
        {
            // Counts enemies whose onlineState is exactly 1.
            int num = 0;
            for (int i = 0; i < m_enemyList.Count; i++)
            {
                if (m_enemyList[i].m_friendData.onlineState == 1)
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// 获取在线好友数据
        /// </summary>
        /// <returns></returns>
        public FriendBaseData[] GetOnLineListToLua()
        {
            // Builds fresh FriendBaseData copies from the online friend list, for the Lua side.
            // isOnLine is set to true without checking state, and intimacy and isMarry are not
            // copied, so they keep their defaults.
            List<FriendBaseData> list = new List<FriendBaseData>();
            for (int i = 0; i < m_onlineFriendList.Count; i++)
            {
                FriendBaseData bFriendData = new FriendBaseData();
                bFriendData.roleId = m_onlineFriendList[i].m_friendData.roleId;
                bFriendData.roleName = m_onlineFriendList[i].m_friendData.roleName;
                bFriendData.profession = m_onlineFriendList[i].m_friendData.profession;
                bFriendData.level = m_onlineFriendList[i].m_friendData.level;
                bFriendData.transLevel = m_onlineFriendList[i].m_friendData.transLevel;
                bFriendData.photoFram = m_onlineFriendList[i].m_friendData.photoFram;
              
                bFriendData.isOnLine = true;
                list.Add(bFriendData);
            }

            return list.ToArray();
        }

        /// <summary>
        /// 获取在线离线好友数据
        /// </summary>
        /// <returns></returns>
        public FriendBaseData[] GetFriendListToLua()
        {
            // Online friends come first and offline friends second, each in its current SortFriend
            // order. isOnLine is taken from onlineState == 1 rather than from which list held the
            // entry.
            List<FriendBaseData> list = new List<FriendBaseData>();

            for (int i = 0; i < m_onlineFriendList.Count; i++)
            {
                FriendBaseData bFriendData = new FriendBaseData();
                bFriendData.roleId = m_onlineFriendList[i].m_friendData.roleId;
                bFriendData.roleName = m_onlineFriendList[i].m_friendData.roleName;
                bFriendData.profession = m_onlineFriendList[i].m_friendData.profession;
                bFriendData.level = m_onlineFriendList[i].m_friendData.level;
                bFriendData.transLevel = m_onlineFriendList[i].m_friendData.transLevel;
                bFriendData.isOnLine = m_onlineFriendList [i].m_friendData.onlineState == 1;
                bFriendData.intimacy = m_onlineFriendList[i].m_friendData.intimacy;
                bFriendData.photoFram = m_onlineFriendList[i].m_friendData.photoFram;
                bFriendData.isMarry = m_onlineFriendList [i].m_friendData.isMarry;
                list.Add(bFriendData);
            }
            for (int i = 0; i < m_offlineFriendList.Count; i++)
            {
                FriendBaseData bFriendData = new FriendBaseData();
                bFriendData.roleId = m_offlineFriendList[i].m_friendData.roleId;
                bFriendData.roleName = m_offlineFriendList[i].m_friendData.roleName;
                bFriendData.profession = m_offlineFriendList[i].m_friendData.profession;
                bFriendData.level = m_offlineFriendList[i].m_friendData.level;
                bFriendData.transLevel = m_offlineFriendList[i].m_friendData.transLevel;
                bFriendData.isOnLine = m_offlineFriendList[i].m_friendData.onlineState == 1;
                bFriendData.intimacy = m_offlineFriendList[i].m_friendData.intimacy;
                bFriendData.photoFram = m_offlineFriendList[i].m_friendData.photoFram;
                bFriendData.isMarry = m_offlineFriendList[i].m_friendData.isMarry;
                list.Add(bFriendData);
            }
            return list.ToArray();
        }
        /// <summary>
        /// 获取指定玩家数据
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public FriendBaseData GetFriendData(string roleId)
        {
            // Goes through FindRoleId, so strangers are returned as well as friends. Blacklisted
            // or enemy-only players give null.
            FriendChatData data = FindRoleId(roleId);
            if (data == null)
            {
                return null;
            }
            FriendBaseData bFriendData = new FriendBaseData();
            bFriendData.roleId = data.m_friendData.roleId;
            bFriendData.roleName = data.m_friendData.roleName;
            bFriendData.profession = data.m_friendData.profession;
            bFriendData.level = data.m_friendData.level;
            bFriendData.transLevel = data.m_friendData.transLevel;
            bFriendData.isOnLine = data.m_friendData.onlineState == 1;
            bFriendData.intimacy = data.m_friendData.intimacy;
            bFriendData.photoFram = data.m_friendData.photoFram;
            bFriendData.isMarry = data.m_friendData.isMarry;
            return bFriendData;
        }
        public int GetFlowerCount()
        {
            return m_floweCount;
        }
        /// <summary>
        /// 获取好友离线列表
        /// </summary>
        /// <returns></returns>
        public List<FriendChatData> GetOfflineList()
        {
            return m_offlineFriendList;
        }
        /// <summary>
        /// 获取好友推荐列表
        /// </summary>
        /// <returns></returns>
        public List<FriendData> GetRecList()
        {
            return m_friendRecommendedList;
        }
        /// <summary>
        /// 获取好友申请列表
        /// </summary>
        /// <returns></returns>
        public List<FriendData> GetApplyList()
        {
            return m_applyList;
        }
        /// <summary>
        /// 检查是否是黑名单玩家
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public bool GetIsBlackList(string roleId)
        {
            // A null roleId makes ContainsKey throw ArgumentNullException.
            return m_backList.ContainsKey(roleId);
        }
        /// <summary>
        /// 清除数据
        /// </summary>
        public void Clear()
        {
            // Empties every category list, the blacklist id set, the applications and the
            // recommendations. Chat history and the flower count are kept.
            m_offlineFriendList.Clear();
            m_onlineFriendList.Clear();
            m_offlineStrangerList.Clear();
            m_onlineStrangerList.Clear();
            m_offlinBlackList.Clear();
            m_onlineBlackList.Clear();
            m_backList.Clear();
            m_applyList.Clear();
            m_recentContact.Clear();
            m_enemyList.Clear();
            m_friendRecommendedList.Clear();
        }

        public void UninitService()
        {
            // Listeners are removed before the data is cleared, so no reply handler runs after
            // this point.
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            Clear();
        }

        public int GetIntimacyByRoleId(string roleId)
        {
            // Only friends are searched. A non-friend returns 0, which cannot be told apart from a
            // friend with zero intimacy.
            FriendData data = this._GetFriendData(roleId);
            if (data == null)
            {
                return 0;
            }
            return data.intimacy;
        }
        /// <summary>
        /// 根据角色ID获得好友数据
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        FriendData _GetFriendData(string roleId)
        {
            for (int i = 0; i < m_onlineFriendList.Count; i++)
            {
                if (m_onlineFriendList[i].m_friendData.roleId.Equals(roleId))
                {
                    return m_onlineFriendList[i].m_friendData;
                }
            }
            for (int i = 0; i < m_offlineFriendList.Count; i++)
            {
                if (m_offlineFriendList[i].m_friendData.roleId.Equals(roleId))
                {
                    return m_offlineFriendList[i].m_friendData;
                }

            }
            return null;
        }
        /// <summary>
        /// Returns a position within whichever friend list matched, checking online first. For
        /// example, a friend at offline position 2 returns 2, the same value as online position 2,
        /// and -1 means the player is not a friend.
        /// </summary>
        public int GetFriendIndex(string roleId)
        {
            for (int i = 0; i < m_onlineFriendList.Count; i++)
            {
                if (m_onlineFriendList[i].m_friendData.roleId.Equals(roleId))
                {
                    return i;
                }
            }
            for (int i = 0; i < m_offlineFriendList.Count; i++)
            {
                if (m_offlineFriendList[i].m_friendData.roleId.Equals(roleId))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
