using System;

/// <summary>
/// Body of the YouMe REST query "query_talk_channel_user_count" (sent as JsonUtility JSON).
/// </summary>
[Serializable]
public class YoumeRequestChannelUserCount
{
    public int AreaID;
    public string ChannelID = string.Empty;
}
