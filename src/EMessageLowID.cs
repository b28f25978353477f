/// <summary>
/// Ids of client-to-server messages sent by the C# services. A member that names an existing
/// Message contract has that contract's MsgID. The chat ids have no source in the code: they are
/// chosen in the id scheme (module 107 = chat, 2 = request, hundreds digit 1 = answered to C#) and
/// the stand-in server uses the same values.
/// </summary>
public enum EMessageLowID {
    MSG_IN_GMSRV_CHAT_SEND_V2 = 1072101,        // chosen, ReqSendData
    MSG_IN_GMSRV_CHAT_QUERY_DATA = 1072102,     // chosen, ReqChatLog
    MSG_IN_GMSRV_CHAT_ADD_BLACKLIST = 1072103,  // chosen, ReqPullinBlacklist
    MSG_IN_GMSRV_CHAT_DEL_BLACKLIST = 1072104,  // chosen, ReqPushoutBlacklist
    MSG_IN_GMSRV_CHAT_USE_TRUMPET = 1072105,    // chosen, ReqUseTrumpet
    MSG_IN_GMSRV_CHAT_REQ_CHAT = 1072106,       // chosen, ReqChat
    MSG_IN_GMSRV_CHAT_REQ_SILENT = 1072107,     // chosen, ReqSilent
    MSG_IN_GMSRV_COLLECTION = 1182101,          // ReqStartCollection
    MSG_IN_GMSRV_ROOM_INVITE = 2142202,         // ReqInviteTeam
    MSG_IN_GMSRV_REQUEST_JOIN_ROOM = 2142208,   // ReqRequestJoinTeam
    MSG_IN_GMSRV_FACE_SAY = 2142214,            // ReqSay
    MSG_IN_GMSRV_ROOM_APPLY = 2142216,          // ReqJoinTeam
}
