/// <summary>
/// Ids of server-to-client messages that the C# services listen for as (EEventID)id. A member that
/// names an existing Message contract has that contract's MsgID. The chat ids have no source in the
/// code: they are chosen in the id scheme (module 107 = chat, hundreds digit 1 = routed to C#) and
/// the stand-in server uses the same values.
/// </summary>
public enum EServerMsgLowID {
    ResReceiveData = 1071101,           // chosen
    ResReceiveOfflineData = 1071102,    // chosen
    ResPullinBlacklist = 1071103,       // chosen
    ResPushoutBlacklist = 1071104,      // chosen
    ResUseTrumpet = 1071105,            // chosen
    ResChat = 1071106,                  // chosen
    ResSilent = 1071107,                // chosen
    ResSetChatNum = 1071108,            // chosen
    ResStopCollection = 1181101,
    ResCollection = 1181102,
    ResCollectionOver = 1181103,
    ResPaySuccess = 1631101,
    ResCrossDay = 1631102,
}
