// Stands in for the game server's chat (see Server.cs): a line sent with ReqSendData comes back to
// the sender on its channel as ResReceiveData (what ChatService reads), with the role's entity id
// (current-map lines are shown over the sender's entity). A private line is for its receiver; with
// one client at a time the receiver's client is not there, so it comes back to the sender as it
// was sent, which the client files under its receiver as the role's own line. A private line to a
// role nobody has is refused with a system line (Friends.cs finds roles and writes refusals). A line
// said with ReqSay (EntityToLuaTools.TeamSay) comes back the same way, on its channel. The other player
// (World.cs) whispers to the role a while after it enters the world: a private line with an
// emoji and a link to where it stands, written as the chat input writes them (ChatTools), then the
// private chat notice (ResPrivateChat) that opens the chat with it; once it has killed the role and
// the role stands again, a second line, shown in the chat already open, with a link to where it
// waits in the field map (Ai.cs), to which it goes when it leaves the screen. A world line is
// first answered with its verdict (ResChat, from which the client counts its quota down): each
// role may send WorldChatQuota of them; past that one is refused and not sent on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using Message;

public static partial class Server
{
    static readonly bool chatRegistered = On((int)EMessageLowID.MSG_IN_GMSRV_CHAT_SEND_V2, SendChat)
        && On((int)ReqSay.MsgID.eMsgID, Say);

    const int WhisperMs = 25000;                // after entering the world
    const int WhisperNoticeMs = 1000;           // after the line
    const int FieldWhisperMs = 2000;            // after the role stands again
    const string PositionLinkColor = "#00FF00"; // t_global 10119
    const int WorldChatQuota = 20;              // t_global 19040, the client's quota when the role's data names none

    // World lines sent, by role.
    static readonly Dictionary<string, int> s_worldLines = new Dictionary<string, int>();

    static void OtherPlayerWhispers(Stream s, Role role)
    {
        Later(WhisperMs, () => {
            Whisper(s, role, "你好" + ChatTools.CreateChatImageNew("ui_bq_001") + " ", "主城", MapId, OtherPlayerPos);
            Later(WhisperNoticeMs, () => {
                SendProto(s, (int)ResPrivateChat.MsgID.eMsgID, new ResPrivateChat { roleId = OtherPlayerRoleId });
                Console.WriteLine("private chat from " + OtherPlayerRoleId + " to " + role.Info.characterId);
            });
        });
    }

    /// <summary>
    /// The second line, once the role it killed stands again (Death.cs).
    /// </summary>
    static void OtherPlayerWhispersFromField(Stream s)
    {
        Later(FieldWhisperMs, () => Whisper(s, s_role, "我在野外等你 ", "野外", FieldMapId, OtherPlayerFieldPos));
    }

    /// <summary>
    /// A private line from the other player to the role: the text, then a link to a place (type
    /// 1: map, x, y, z, line, as ChatExtend.OnClikeText reads it).
    /// </summary>
    static void Whisper(Stream s, Role role, string text, string mapName, int mapId, Vector3 pos)
    {
        string link = ChatTools.CreateChatHyperlink(
            "[" + mapName + "(" + pos.X + "," + pos.Z + ")]",
            "1+" + mapId + "+" + pos.X + "+" + pos.Y + "+" + pos.Z + "+" + LineId,
            PositionLinkColor);
        KChatData data = new KChatData {
            senderId = OtherPlayerRoleId, name = OtherPlayerName, occupation = OtherPlayerProfession, level = OtherPlayerLevel,
            receiverId = role.Info.characterId, receiverName = role.Info.characterName, channel = (int)EChannelType.PrivateChat,
            msgType = (int)EChatMsgType.Text_Type, strContent = text + link,
            isRichText = true, isShowMsg = true, fashionType = -1, IconType = -1, bytesContent = new byte[1],
        };
        SendProto(s, (int)ResReceiveData.MsgID.eMsgID, new ResReceiveData { data = data, entity = OtherPlayerEntityId });
        Console.WriteLine("chat on channel " + data.channel + " from " + data.senderId + " " + data.name + ": " + data.strContent);
    }

    static void SendChat(Stream s, byte[] payload)
    {
        SendChat(s, Read<ReqSendData>(payload).data);
    }

    /// <summary>
    /// A line said with ReqSay: a text line from the role on that channel.
    /// </summary>
    static void Say(Stream s, byte[] payload)
    {
        ReqSay say = Read<ReqSay>(payload);
        if (s_role == null)
        {
            return;
        }
        SendChat(s, new KChatData {
            senderId = s_role.Info.characterId, name = s_role.Info.characterName, occupation = s_role.Info.characterPrefession,
            level = s_role.Info.characterLevel, channel = say.type, msgType = (int)EChatMsgType.Text_Type, strContent = say.text,
            isShowMsg = true, fashionType = -1, IconType = -1, bytesContent = new byte[1],
        });
    }

    static void SendChat(Stream s, KChatData data)
    {
        if (s_role == null)
        {
            return;
        }
        if (data.channel == (int)EChannelType.PrivateChat)
        {
            FriendData to = FindRole(data.receiverId, null);
            if (to == null)
            {
                Console.WriteLine("private chat from " + data.senderId + " to " + data.receiverId + ": no such role, refused");
                Refuse(s, "玩家" + data.receiverId + "不存在");
                return;
            }
        }
        if (data.channel == (int)EChannelType.World)
        {
            int sent;
            s_worldLines.TryGetValue(s_role.Info.characterId, out sent);
            bool success = sent < WorldChatQuota;
            SendProto(s, (int)ResChat.MsgID.eMsgID, new ResChat { success = success });
            if (!success)
            {
                Console.WriteLine("world line from " + data.senderId + ": quota of " + WorldChatQuota + " used up, refused");
                return;
            }
            s_worldLines[s_role.Info.characterId] = sent + 1;
            Console.WriteLine("world line " + (sent + 1) + " of " + WorldChatQuota + " from " + data.senderId);
        }
        Console.WriteLine("chat on channel " + data.channel + " from " + data.senderId + " " + data.name + ": "
            + (data.msgType == (int)EChatMsgType.Audio_Type ? "voice " + data.voiceTime + " s" : data.strContent));
        SendProto(s, (int)ResReceiveData.MsgID.eMsgID, new ResReceiveData { data = data, entity = RoleEntityId });
    }
}
