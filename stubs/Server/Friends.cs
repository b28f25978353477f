// Stands in for the game server's friends (see Server.cs): each role's friends with their intimacy,
// the requests waiting for it, its blacklist and its enemies, kept for the run, and its strangers
// (roles it chats with that are no friends), kept for its stay in the world: the client keeps them
// as recent contacts and asks for them again on its next entry. The other player on screen
// (World.cs) is a role of another account that accepts every request at once; a request to an
// account's character waits in that character's list until it is handled there. Answers are the
// messages FriendsService reads: ResFriendList on entering the world, ResFriendsRecommended (the
// roles the server knows that are neither the role, its friends nor on its blacklist),
// ResRefreshFriendData for each recent contact asked for, ResAddFriend, ResRemoveFriend,
// ResAddStranger (and ResPrivateChat, which opens the chat with the role, where a private chat is
// asked for), ResRemoveStranger, ResAddBlacklist, ResRemoveBlacklist, ResRemoveEnemy,
// ResGiveGiftTime and ResChangeIntimacy; a request for a role nobody has, or for the role itself, is
// refused with a system line in the chat (ResReceiveData from the system sender, as ChatService
// reads it). A role put on the enemy list is answered with ResAddEnemy (LuaRequests.cs). A role of
// yet another account, offline, asks the role in the world to be its friend a while after it enters
// (ResAddApplyFriend).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Message;

public static partial class Server
{
    const int GiftIntimacy = 10;                // intimacy each item given adds, on both sides
    const string ApplicantRoleId = "200002";    // the offline role that asks to be friends
    const string ApplicantName = "过客";
    const int ApplyMs = 30000;                  // after entering the world (the whisper comes first)

    class Relations
    {
        public readonly Dictionary<string, int> Friends = new Dictionary<string, int>();   // role id, intimacy
        public readonly List<string> Applies = new List<string>();                          // role ids, oldest first
        public readonly List<string> Strangers = new List<string>();
        public readonly List<string> Blacklist = new List<string>();
        public readonly List<string> Enemies = new List<string>();
        public int GiftsGiven;
    }

    static readonly Dictionary<string, Relations> s_relations = new Dictionary<string, Relations>();

    static readonly bool friendsRegistered =
        On((int)ReqApplyAddFriend.MsgID.eMsgID, (s, p) => Apply(s, Read<ReqApplyAddFriend>(p).roleID, null))
        && On((int)ReqApplyAddFriendByName.MsgID.eMsgID, (s, p) => Apply(s, null, Read<ReqApplyAddFriendByName>(p).roleName))
        && On((int)ReqHandleApply.MsgID.eMsgID, HandleApply)
        && On((int)ReqRemoveFriend.MsgID.eMsgID, RemoveFriend)
        && On((int)ReqAddStranger.MsgID.eMsgID, AddStranger)
        && On((int)ReqRemoveStranger.MsgID.eMsgID, RemoveStranger)
        && On((int)ReqAddBlacklist.MsgID.eMsgID, AddBlacklist)
        && On((int)ReqRemoveBlacklist.MsgID.eMsgID, RemoveBlacklist)
        && On((int)ReqGiveGift.MsgID.eMsgID, GiveGift)
        && On((int)ReqFriendsRecommended.MsgID.eMsgID, Recommend)
        && On((int)ReqRecentContacts.MsgID.eMsgID, RecentContacts)
        && On((int)ReqRemoveEnemy.MsgID.eMsgID, RemoveEnemy);

    static Relations RelationsOf(string roleId)
    {
        Relations r;
        if (!s_relations.TryGetValue(roleId, out r))
        {
            r = new Relations();
            s_relations.Add(roleId, r);
        }
        return r;
    }

    /// <summary>
    /// The role with this id or name as a friend entry of the role in the world (its intimacy with
    /// it), or null when the server has no such role. The other player and the role in the world are
    /// online.
    /// </summary>
    static FriendData FindRole(string roleId, string roleName)
    {
        FriendData d;
        Role role = null;
        foreach (Account a in Accounts.Values)
        {
            role = role ?? a.Roles.Find(r => r.Info.characterId == roleId || r.Info.characterName == roleName);
        }
        if (roleId == OtherPlayerRoleId || roleName == OtherPlayerName)
        {
            d = new FriendData { roleId = OtherPlayerRoleId, roleName = OtherPlayerName, onlineState = 1, profession = OtherPlayerProfession, level = OtherPlayerLevel };
        }
        else if (roleId == ApplicantRoleId || roleName == ApplicantName)
        {
            d = new FriendData { roleId = ApplicantRoleId, roleName = ApplicantName, onlineState = 0, profession = OtherPlayerProfession, level = OtherPlayerLevel };
        }
        else if (role != null)
        {
            d = new FriendData {
                roleId = role.Info.characterId, roleName = role.Info.characterName, onlineState = role == s_role ? 1 : 0,
                profession = role.Info.characterPrefession, level = role.Info.characterLevel,
            };
        }
        else
        {
            return null;
        }
        int intimacy;
        RelationsOf(s_role.Info.characterId).Friends.TryGetValue(d.roleId, out intimacy);
        d.intimacy = intimacy;
        d.offlineTime = "0";                    // nothing in the client reads it
        d.photoFram = -1;                       // no head frame worn
        return d;
    }

    /// <summary>
    /// ResFriendList: the friends, the requests waiting, the blacklist and the enemies of the role
    /// entering the world; it enters with no strangers.
    /// </summary>
    static void SendFriendList(Stream s)
    {
        Relations mine = RelationsOf(s_role.Info.characterId);
        mine.Strangers.Clear();
        ResFriendList list = new ResFriendList();
        foreach (string id in mine.Friends.Keys)
        {
            list.friendList.Add(FindRole(id, null));
        }
        foreach (string id in mine.Applies)
        {
            list.applyList.Add(FindRole(id, null));
        }
        foreach (string id in mine.Blacklist)
        {
            list.blackList.Add(FindRole(id, null));
        }
        foreach (string id in mine.Enemies)
        {
            list.enemyList.Add(FindRole(id, null));
        }
        SendProto(s, (int)ResFriendList.MsgID.eMsgID, list);
    }

    /// <summary>
    /// ResFriendsRecommended: the other player, the applicant and every account's characters, less
    /// the role, its friends and its blacklist.
    /// </summary>
    static void Recommend(Stream s, byte[] payload)
    {
        if (s_role == null)
        {
            return;
        }
        Relations mine = RelationsOf(s_role.Info.characterId);
        List<string> ids = new List<string> { OtherPlayerRoleId, ApplicantRoleId };
        foreach (Account a in Accounts.Values)
        {
            ids.AddRange(a.Roles.Select(r => r.Info.characterId));
        }
        ResFriendsRecommended res = new ResFriendsRecommended();
        foreach (string id in ids)
        {
            if (id != s_role.Info.characterId && !mine.Friends.ContainsKey(id) && !mine.Blacklist.Contains(id))
            {
                res.recommends.Add(FindRole(id, null));
            }
        }
        SendProto(s, (int)ResFriendsRecommended.MsgID.eMsgID, res);
        Console.WriteLine("recommended to " + s_role.Info.characterId + ": " + string.Join(", ", res.recommends.Select(d => d.roleId + " " + d.roleName)));
    }

    /// <summary>
    /// ResRefreshFriendData for each recent contact asked for that the server knows.
    /// </summary>
    static void RecentContacts(Stream s, byte[] payload)
    {
        if (s_role == null)
        {
            return;
        }
        foreach (string id in Read<ReqRecentContacts>(payload).contact)
        {
            FriendData d = FindRole(id, null);
            if (d != null)
            {
                SendProto(s, (int)ResRefreshFriendData.MsgID.eMsgID, new ResRefreshFriendData { friendData = d });
                Console.WriteLine("recent contact " + id + " " + d.roleName + ": online " + d.onlineState + ", level " + d.level);
            }
        }
    }

    static void RemoveEnemy(Stream s, byte[] payload)
    {
        string id = Read<ReqRemoveEnemy>(payload).roleId;
        if (s_role == null)
        {
            return;
        }
        if (RelationsOf(s_role.Info.characterId).Enemies.Remove(id))
        {
            SendProto(s, (int)ResRemoveEnemy.MsgID.eMsgID, new ResRemoveEnemy { roleId = id });
            Console.WriteLine(s_role.Info.characterId + " takes " + id + " off its enemies");
        }
    }

    /// <summary>
    /// A friend request by id or by name. The other player accepts at once (both become friends);
    /// an account's character finds it among its requests. A role nobody has, or the role itself, is
    /// refused.
    /// </summary>
    static void Apply(Stream s, string roleId, string roleName)
    {
        if (s_role == null)
        {
            return;
        }
        string me = s_role.Info.characterId;
        FriendData to = FindRole(roleId, roleName);
        if (to == null)
        {
            Console.WriteLine("friend request from " + me + " to " + (roleId ?? roleName) + ": no such role, refused");
            Refuse(s, "玩家" + (roleId ?? roleName) + "不存在");
            return;
        }
        if (to.roleId == me)
        {
            Console.WriteLine("friend request from " + me + " to itself: refused");
            Refuse(s, "不能添加自己为好友");
            return;
        }
        if (RelationsOf(me).Friends.ContainsKey(to.roleId))
        {
            Console.WriteLine("friend request from " + me + " to " + to.roleId + ": already friends");
            return;
        }
        if (to.roleId == OtherPlayerRoleId)
        {
            MakeFriends(s, to.roleId);
            Console.WriteLine("friend request from " + me + " to " + to.roleId + " " + to.roleName + ": accepted");
            return;
        }
        if (!RelationsOf(to.roleId).Applies.Contains(me))
        {
            RelationsOf(to.roleId).Applies.Add(me);
        }
        Console.WriteLine("friend request from " + me + " to " + to.roleId + " " + to.roleName + ": waits for it");
    }

    /// <summary>
    /// ApplyMs after the role enters the world the applicant asks it to be friends, unless it is a
    /// friend or asks already.
    /// </summary>
    static void ApplicantAsks(Stream s, Role role)
    {
        Later(ApplyMs, () => {
            Relations mine = RelationsOf(role.Info.characterId);
            if (mine.Friends.ContainsKey(ApplicantRoleId) || mine.Applies.Contains(ApplicantRoleId))
            {
                return;
            }
            mine.Applies.Add(ApplicantRoleId);
            SendProto(s, (int)ResAddApplyFriend.MsgID.eMsgID, new ResAddApplyFriend { applyInfo = FindRole(ApplicantRoleId, null) });
            Console.WriteLine("friend request from " + ApplicantRoleId + " " + ApplicantName + " to " + role.Info.characterId + ": waits for it");
        });
    }

    /// <summary>
    /// The role in the world and roleId become friends (no longer strangers); ResAddFriend tells the
    /// client.
    /// </summary>
    static void MakeFriends(Stream s, string roleId)
    {
        string me = s_role.Info.characterId;
        Unstranger(s, roleId);
        RelationsOf(me).Friends[roleId] = 0;
        RelationsOf(roleId).Friends[me] = 0;
        SendProto(s, (int)ResAddFriend.MsgID.eMsgID, new ResAddFriend { friendData = FindRole(roleId, null) });
    }

    /// <summary>
    /// The requests answered: each one taken out of the role's list, and accepted ones made friends.
    /// </summary>
    static void HandleApply(Stream s, byte[] payload)
    {
        ReqHandleApply req = Read<ReqHandleApply>(payload);
        if (s_role == null)
        {
            return;
        }
        foreach (string id in req.roleIds)
        {
            if (RelationsOf(s_role.Info.characterId).Applies.Remove(id) && req.isApply)
            {
                MakeFriends(s, id);
            }
            Console.WriteLine("friend request from " + id + " to " + s_role.Info.characterId + ": " + (req.isApply ? "accepted" : "refused"));
        }
    }

    static void RemoveFriend(Stream s, byte[] payload)
    {
        string id = Read<ReqRemoveFriend>(payload).roleId;
        if (s_role == null)
        {
            return;
        }
        Unfriend(s, id);
    }

    /// <summary>
    /// Both roles stop being friends; ResRemoveFriend tells the client.
    /// </summary>
    static void Unfriend(Stream s, string roleId)
    {
        string me = s_role.Info.characterId;
        if (RelationsOf(me).Friends.Remove(roleId))
        {
            RelationsOf(roleId).Friends.Remove(me);
            SendProto(s, (int)ResRemoveFriend.MsgID.eMsgID, new ResRemoveFriend { roleID = roleId });
            Console.WriteLine(me + " and " + roleId + " are no longer friends");
        }
    }

    /// <summary>
    /// A role the client chats with that is neither a friend nor a stranger yet becomes a stranger.
    /// </summary>
    static void AddStranger(Stream s, byte[] payload)
    {
        ReqAddStranger req = Read<ReqAddStranger>(payload);
        string id = req.strangerRoleId;
        if (s_role == null)
        {
            return;
        }
        Relations mine = RelationsOf(s_role.Info.characterId);
        FriendData d = FindRole(id, null);
        if (d != null && !mine.Friends.ContainsKey(id) && !mine.Strangers.Contains(id))
        {
            mine.Strangers.Add(id);
            SendProto(s, (int)ResAddStranger.MsgID.eMsgID, new ResAddStranger { stranger = d });
            Console.WriteLine(s_role.Info.characterId + " chats with stranger " + id);
        }
        if (d != null && req.isPrivateChat)
        {
            SendProto(s, (int)ResPrivateChat.MsgID.eMsgID, new ResPrivateChat { roleId = id });
            Console.WriteLine("private chat with " + id + " opened");
        }
    }

    static void RemoveStranger(Stream s, byte[] payload)
    {
        string id = Read<ReqRemoveStranger>(payload).friendRoleId;
        if (s_role == null)
        {
            return;
        }
        Unstranger(s, id);
    }

    /// <summary>
    /// roleId stops being a stranger; ResRemoveStranger tells the client.
    /// </summary>
    static void Unstranger(Stream s, string roleId)
    {
        if (RelationsOf(s_role.Info.characterId).Strangers.Remove(roleId))
        {
            SendProto(s, (int)ResRemoveStranger.MsgID.eMsgID, new ResRemoveStranger { strangerRoleId = roleId });
        }
    }

    /// <summary>
    /// A friend or stranger put on the blacklist stops being one first.
    /// </summary>
    static void AddBlacklist(Stream s, byte[] payload)
    {
        string id = Read<ReqAddBlacklist>(payload).roleId;
        if (s_role == null)
        {
            return;
        }
        if (FindRole(id, null) == null)
        {
            Console.WriteLine("blacklist " + id + ": no such role, ignored");
            return;
        }
        Unfriend(s, id);
        Unstranger(s, id);
        List<string> blacklist = RelationsOf(s_role.Info.characterId).Blacklist;
        if (!blacklist.Contains(id))
        {
            blacklist.Add(id);
            SendProto(s, (int)ResAddBlacklist.MsgID.eMsgID, new ResAddBlacklist { friendData = FindRole(id, null) });
        }
        Console.WriteLine(s_role.Info.characterId + " blacklists " + id);
    }

    static void RemoveBlacklist(Stream s, byte[] payload)
    {
        string id = Read<ReqRemoveBlacklist>(payload).friendRoleID;
        if (s_role == null)
        {
            return;
        }
        if (RelationsOf(s_role.Info.characterId).Blacklist.Remove(id))
        {
            SendProto(s, (int)ResRemoveBlacklist.MsgID.eMsgID, new ResRemoveBlacklist { blacklistId = id });
            Console.WriteLine(s_role.Info.characterId + " takes " + id + " off the blacklist");
        }
    }

    /// <summary>
    /// A gift to a friend raises the intimacy of both by GiftIntimacy an item. The giver is told the
    /// items it has given in the run (ResGiveGiftTime) and the new intimacy (ResChangeIntimacy).
    /// </summary>
    static void GiveGift(Stream s, byte[] payload)
    {
        ReqGiveGift req = Read<ReqGiveGift>(payload);
        if (s_role == null)
        {
            return;
        }
        string me = s_role.Info.characterId;
        Relations mine = RelationsOf(me);
        if (!mine.Friends.ContainsKey(req.roleId))
        {
            Console.WriteLine("gift from " + me + " to " + req.roleId + ": not a friend, ignored");
            return;
        }
        int intimacy = mine.Friends[req.roleId] + GiftIntimacy * req.itemnum;
        mine.Friends[req.roleId] = intimacy;
        RelationsOf(req.roleId).Friends[me] = intimacy;
        mine.GiftsGiven += req.itemnum;
        SendProto(s, (int)ResGiveGiftTime.MsgID.eMsgID, new ResGiveGiftTime { flowerCount = mine.GiftsGiven });
        SendProto(s, (int)ResChangeIntimacy.MsgID.eMsgID, new ResChangeIntimacy { roleId = req.roleId, intimacy = intimacy });
        Console.WriteLine("gift " + req.itemId + " x" + req.itemnum + " from " + me + " to " + req.roleId + ": intimacy " + intimacy);
    }

    /// <summary>
    /// A refusal: a system line in the chat (system channel, system sender), text only.
    /// </summary>
    static void Refuse(Stream s, string text)
    {
        SendProto(s, (int)ResReceiveData.MsgID.eMsgID, new ResReceiveData {
            entity = 0,
            data = new KChatData {
                senderId = ((int)EChatSpecialID.ID_SPECIAL_SYSTEM).ToString(), channel = (int)EChannelType.System,
                msgType = (int)EChatMsgType.Text_Type, strContent = text,
            },
        });
    }
}
