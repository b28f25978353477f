namespace Tower
{
    /// <summary>
    /// Friend request that Lua asks EntityToLuaTools.ReqFriendService for, numbered in the order
    /// Tower_FriendReqTypeWrap registers the members.
    /// </summary>
    public enum FriendReqType
    {
        RomveBlacklist,
        AddBlacklist,
        AddFriend,
        RemoveFriend,
        RemoveStranger,
        PrivateChat,
    }
}
