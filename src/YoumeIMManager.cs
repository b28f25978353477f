using System.Collections.Generic;
using Tower;
using YIMEngine;

/// <summary>
/// Chat over the YouMe IM SDK: one room per chat channel, named by ChatExtend.GetChanneRoomId
/// ("ZLLChat" + server id + channel) unless the caller gives the room id, and text lines sent as
/// the JSON that ChatService builds.
/// </summary>
public class YoumeIMManager
{
    private static YoumeIMManager instance;

    public static YoumeIMManager GetInstance()
    {
        if (instance == null)
        {
            instance = new YoumeIMManager();
        }
        return instance;
    }

    /// <summary>
    /// The JSON of the line last handed to SetLastParam.
    /// </summary>
    public string lastAudioParam = string.Empty;

    // channel → room joined for it
    private Dictionary<int, string> m_rooms = new Dictionary<int, string>();

    public void SetLastParam(string param)
    {
        lastAudioParam = param;
    }

    /// <summary>
    /// Joins the room of the channel; an empty roomId means the channel's own room. A room already
    /// joined for the channel is left first.
    /// </summary>
    public void JoinChatRoom(int type, string roomId)
    {
        if (string.IsNullOrEmpty(roomId))
        {
            roomId = ChatExtend.GetInstance().GetChanneRoomId((EChannelType)type);
        }
        if (m_rooms.ContainsKey(type))
        {
            if (m_rooms[type] == roomId)
            {
                return;
            }
            LeaveChatRoom(type);
        }
        ErrorCode errorCode = IMAPI.Instance().JoinChatRoom(roomId);
        if (errorCode != ErrorCode.Success)
        {
            Debuger.Err("加入聊天房间失败", roomId, errorCode);
            return;
        }
        m_rooms.Add(type, roomId);
    }

    public void LeaveChatRoom(int type)
    {
        if (!m_rooms.ContainsKey(type))
        {
            return;
        }
        IMAPI.Instance().LeaveChatRoom(m_rooms[type]);
        m_rooms.Remove(type);
    }

    /// <summary>
    /// Joins the world channel's room once the role's server is known.
    /// </summary>
    public void CheckJoinChatDefaultRoom()
    {
        if (CRole.GetInstance().GetServerID() < 0)
        {
            return;
        }
        JoinChatRoom((int)EChannelType.WorldChannel, string.Empty);
    }

    /// <summary>
    /// Private lines go to receiverId, the others to the channel's room.
    /// </summary>
    public ErrorCode SendTextMessage(int channel, int msgType, string content, string receiverId)
    {
        ulong requestId = 0;
        if (channel == (int)EChannelType.PrivateChannel)
        {
            return IMAPI.Instance().SendTextMessage(receiverId, ChatType.PrivateChat, content, ref requestId);
        }
        string roomId;
        if (!m_rooms.TryGetValue(channel, out roomId))
        {
            roomId = ChatExtend.GetInstance().GetChanneRoomId((EChannelType)channel);
        }
        return IMAPI.Instance().SendTextMessage(roomId, ChatType.RoomChat, content, ref requestId);
    }

    public void OnPause()
    {
        IMAPI.Instance().OnPause(false);
    }

    public void OnResume()
    {
        IMAPI.Instance().OnResume();
    }
}
