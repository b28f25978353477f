using Tower;

/// <summary>
/// A YouMe SDK callback as the SDK sends it: comma-separated text, e.g. "event,error,room,member"
/// for YoumeOnEvent.
/// </summary>
public class YoumeParam : IParam
{
    public string m_youmeMsgParam = string.Empty;
}
