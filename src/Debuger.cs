/*
 * Static logging helpers that join their arguments with spaces before passing them to Unity's
 * Debug log. A handler copies engine log messages into a text file, and a keyed table holds
 * trigger actions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 日志输出; Enabled 为 false 时 Log/Wrn 不输出, 错误总是输出.
/// </summary>
public static class Debuger
{
    /// <summary>
    /// Public and writable at run time; turning it off also stops OnSystemLog from writing the
    /// file.
    /// </summary>
    public static bool Enabled = true;

    private static Dictionary<string, Action> m_triggers = new Dictionary<string, Action>();

    public static void Log(params object[] args)
    {
        if (Enabled) Debug.Log(_Join(args));
    }

    public static void Wrn(params object[] args)
    {
        if (Enabled) Debug.LogWarning(_Join(args));
    }

    public static void Err(params object[] args)
    {
        Debug.LogError(_Join(args));
    }

    public static void LogError(params object[] args)
    {
        Debug.LogError(_Join(args));
    }

    /// <summary>
    /// 注册一个调试触发序列, 如 "2,3,4,1,4,3,2,1".
    /// </summary>
    public static void AddTrigger(string key, Action action)
    {
        // Registering the same key again replaces the earlier action.
        m_triggers[key] = action;
    }

    /// <summary>
    /// Application.logMessageReceived 的处理: Enabled 时把引擎日志追加到 persistentDataPath 下的 log.txt.
    /// </summary>
    public static void OnSystemLog(string condition, string stackTrace, LogType type)
    {
        if (!Enabled) return;
        try
        {
            // Plain Log entries are written without a stack trace; warnings, errors and exceptions
            // get the trace on the following lines. An IOException is dropped rather than thrown
            // out of the handler.
            File.AppendAllText(Path.Combine(Application.persistentDataPath, "log.txt"),
                type + ": " + condition + (type == LogType.Log ? "" : "\n" + stackTrace) + "\n");
        }
        catch (IOException) { }
    }

    /// <summary>
    /// Example: Log("hp", null, 3) gives "hp null 3", and a null args array, as from Log(null),
    /// gives "null".
    /// </summary>
    private static string _Join(object[] args)
    {
        if (args == null) return "null";
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < args.Length; i++)
        {
            if (i > 0) sb.Append(' ');
            sb.Append(args[i] == null ? "null" : args[i].ToString());
        }
        return sb.ToString();
    }
}

// "using Debugger;" 所指的命名空间.
namespace Debugger { }
