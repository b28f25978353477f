using System.Collections.Generic;
using Message;
using Debugger;

namespace Tower
{
    /// <summary>
    /// 与好友聊天的数据
    /// </summary>
    public class FriendChatData : IParam
    {
        /// <summary>
        /// 好友
        /// </summary>
        public FriendData m_friendData;
        /// <summary>
        /// 聊天类型
        /// </summary>
        public int m_type;
        /// <summary>
        /// 是否正在阅读
        /// </summary>
        public bool m_isReading;
    }

    /// <summary>
    /// 基本信息
    /// </summary>
    public class FriendBaseData : IParam
    {
        /// <summary>
        /// The strings default to empty rather than null.
        /// </summary>
        public string roleId = string.Empty;
        public string roleName = string.Empty;
        //0 女 1 男 2 都可以
        public int profession;
        public int transLevel;
        public int level;
        public bool isOnLine = false;
        public int intimacy;
        public bool isMarry;
        public int hasTeam = -1; //为-1时不该显示
        public int photoFram = -1;
    }

    /// <summary>
    /// 世界聊天数据
    /// </summary>
    public class PlayerChatData : IParam
    {
        public bool m_isReading;
        /// <summary>
        /// The list exists from construction, so it is never null unless it is replaced.
        /// </summary>
        public List<CChatParam> m_chatList = new List<CChatParam>();
    }
}
