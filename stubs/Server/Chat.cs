// Stands in for the game server's chat (see Server.cs): a line sent with ReqSendData comes back to
// the sender on its channel as ResReceiveData (what ChatService reads), with the role's entity id
// (current-map lines are shown over the sender's entity). A private line is for its receiver; with
// one client at a time the receiver's client is not there, so it comes back to the sender as if
// the receiver had sent it to it (sender and receiver swapped). A private line to a role nobody has
// is refused with a system line (Friends.cs finds roles and writes refusals).
using System;
using System.IO;
using Message;

public static partial class Server
{
    static readonly bool chatRegistered = On((int)EMessageLowID.MSG_IN_GMSRV_CHAT_SEND_V2, SendChat);

    static void SendChat(Stream s, byte[] payload)
    {
        KChatData data = Read<ReqSendData>(payload).data;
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
            data.receiverId = data.senderId;
            data.receiverName = data.name;
            data.senderId = to.roleId;
            data.name = to.roleName;
            data.occupation = to.profession;
            data.level = to.level;
        }
        Console.WriteLine("chat on channel " + data.channel + " from " + data.senderId + " " + data.name + ": "
            + (data.msgType == (int)EChatMsgType.Audio_Type ? "voice " + data.voiceTime + " s" : data.strContent));
        SendProto(s, (int)ResReceiveData.MsgID.eMsgID, new ResReceiveData { data = data, entity = RoleEntityId });
    }
}
