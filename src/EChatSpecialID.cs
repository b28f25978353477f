/// <summary>
/// Sender ids of lines the server writes itself, compared as text with KChatData.senderId. The guild
/// system id is "-1" (MainCityChatWnd shows a guild line from "-1" as a system line); the other
/// two are chosen (the stand-in server uses the same).
/// </summary>
public enum EChatSpecialID
{
    ID_SPECIAL_GUILD_SYSTEM = -1,
    ID_SPECIAL_SYSTEM = -2,
    ID_SPECIAL_BROADCAST = -3,
}
