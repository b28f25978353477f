using System;

/// <summary>
/// Body of the YouMe REST query "query_anchor_info" (sent as JsonUtility JSON).
/// </summary>
[Serializable]
public class YoumeRequestAnchorInfo
{
    public string UserID = string.Empty;
}
