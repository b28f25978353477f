/// <summary>
/// Kind of a chat line, the int carried in KChatData.msgType: the chat windows build a text cell
/// for 1 and a voice cell for 2, and FriendsWnd sends text as 1 and voice as 2.
/// </summary>
public enum EChatMsgType
{
    Text_Type = 1,
    Audio_Type = 2,
}
