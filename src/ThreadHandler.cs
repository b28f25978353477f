/*
 * Keeps a locked list of stop actions registered by worker threads, and StopAll runs each one
 * once.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 后台线程登记处: 每个工作线程登记自己的停止方法, 退出时 StopAll 逐个停止.
/// </summary>
public static class ThreadHandler
{
    private static List<Action> m_stops = new List<Action>();

    public static void Add(Action stop)
    {
        lock (m_stops) m_stops.Add(stop);
    }

    public static void StopAll()
    {
        Action[] stops;
        lock (m_stops)
        {
            // The list is copied and cleared under the lock and the actions are called outside it,
            // so Add callers are not blocked while stops run. An action added meanwhile waits for
            // the next StopAll.
            stops = m_stops.ToArray();
            m_stops.Clear();
        }
        foreach (Action stop in stops) stop();
    }
}
