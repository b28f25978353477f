using System;

/// <summary>
/// 时间工具: 毫秒时间戳 (Unix 纪元, Java 格式). 服务器时间 = 本机时间 + 偏移, 偏移在收到
/// 服务器时间后由 setDeltaTime/setOffsetTime 算出.
/// </summary>
public static class TimeUtils
{
    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    private static long m_serverTime = 0;
    private static long m_offset = 0;

    /// <summary>
    /// 当前毫秒时间. checkServer 或 serverTime 为 true 时按服务器时间; haveMillSeconds 为 false 时
    /// 去掉毫秒部分 (整秒).
    /// </summary>
    public static long currentMilliseconds(bool checkServer = true, bool haveMillSeconds = true, bool serverTime = false)
    {
        long now = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
        if (checkServer || serverTime) now += m_offset;
        if (!haveMillSeconds) now -= now % 1000;
        return now;
    }

    /// <summary>
    /// 记下服务器发来的当前时间 (毫秒).
    /// </summary>
    public static void setDeltaTime(long serverTime)
    {
        m_serverTime = serverTime;
    }

    /// <summary>
    /// 按 setDeltaTime 记下的服务器时间算出与本机时间的偏移.
    /// </summary>
    public static void setOffsetTime()
    {
        m_offset = m_serverTime - currentMilliseconds(false);
    }

    /// <summary>
    /// 现在距 time 的毫秒数 (time 在过去为正, 在将来为负).
    /// </summary>
    public static long CalculateDelta(long time)
    {
        return currentMilliseconds() - time;
    }

    public static long SecondsToMin(long seconds) { return seconds / 60; }

    public static long MinToHour(long minutes) { return minutes / 60; }

    public static long MinToDay(long minutes) { return minutes / (60 * 24); }

    public static long HourToDay(long hours) { return hours / 24; }

    public static DateTime javaTimeToCSharpTime(long time)
    {
        return Epoch.AddMilliseconds(time).ToLocalTime();
    }

    public static DateTime currentDateTime()
    {
        return javaTimeToCSharpTime(currentMilliseconds());
    }

    public static string TimeToString(long time, string format)
    {
        return javaTimeToCSharpTime(time).ToString(format);
    }

    /// <summary>
    /// 提醒时间: day 天后的 time ("HH:mm") 时刻.
    /// </summary>
    public static DateTime getNotifyTime(string time, int day)
    {
        return currentDateTime().Date.AddDays(day) + TimeSpan.Parse(time);
    }
}
