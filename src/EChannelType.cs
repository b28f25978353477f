/// <summary>
/// Chat channel, the int carried in KChatData.channel. The chat windows and ChatService name the
/// same channels differently, so the second names are aliases of the first. Nothing in the code
/// gives the numbers; they are chosen (the stand-in server uses the same) within what the code
/// implies: 0 is not sendable (ChatDataBuild turns 0 into 1), the current-map room is 7
/// (CRole.EnterMap), the temporary anchor room is 10 (ChatService.ReqEnterRoom), and room ids
/// exist for 0-12 (ChatExtend.GetChanneRoomId).
/// </summary>
public enum EChannelType
{
    // 综合: only a message-list key, never sent
    All = 0,
    AllChannel = All,
    // 世界
    World = 1,
    WorldChannel = World,
    WORLD = World,
    // 系统: server messages, regrouped by their special sender id
    System = 2,
    ServerChannel = System,
    // 公会: guild system lines carry sender "-1", which the system cell labels Team
    Team = 3,
    Guild = Team,
    GuildChannel = Team,
    // 小喇叭: sent as a marquee
    Trumpet = 4,
    MarqueeChannel = Trumpet,
    // 私聊
    PrivateChat = 5,
    PrivateChannel = PrivateChat,
    // 队伍
    Party = 6,
    TEAM = Party,
    // 当前地图 (same screen)
    Scene = 7,
    CurMapChannel = Scene,
    // 组队
    ZuDui = 8,
    // 广播: only a message-list key
    BroadcastChannel = 9,
    // 主播
    Anchor = 10,
    // 跨服: sent over the chat connection
    CROSS_SERVER = 11,
}
