/*
 * Resolves where asset bundles and local data live: a writable download folder and a config folder
 * under persistentDataPath, and the read-only streamingAssetsPath. Both folder paths are static
 * and filled lazily, so any getter may be called first, and InitPath runs whenever its field is
 * still null. GetABPath prefers a downloaded copy and falls back to the packaged one. ClearForce
 * empties the download folder, so every later lookup falls back again.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 路径工具
/// 包内资源在 Application.streamingAssetsPath; 下载和解压出来的资源在 persistentDataPath/ab (同名时优先于包内);
/// 本地数据 (配置, 聊天记录) 在 persistentDataPath/config.
/// </summary>
public class PathUtil
{
    private static string backABPath;

    private static string configPath;

    /// <summary>
    /// 初始化可写目录
    /// </summary>
    public static void InitPath()
    {
        backABPath = Path.Combine(Application.persistentDataPath, "ab");
        // The trailing separator lets callers append a file name directly without adding their own
        // separator.
        configPath = Path.Combine(Application.persistentDataPath, "config") + Path.DirectorySeparatorChar;
        // CreateDirectory does nothing when the folder already exists, so calling InitPath again
        // is harmless.
        Directory.CreateDirectory(backABPath);
        Directory.CreateDirectory(configPath);
    }

    /// <summary>
    /// 清空下载的资源, 之后读包内资源
    /// </summary>
    public static void ClearForce()
    {
        string path = GetBackABPath();
        if (Directory.Exists(path))
        {
            // The recursive delete removes subfolders too. The folder is recreated right after so
            // that later downloads written into it do not fail.
            Directory.Delete(path, true);
        }
        Directory.CreateDirectory(path);
    }

    /// <summary>
    /// 资源文件路径: 有下载的用下载的, 否则用包内的
    /// 读取用的名字是小写的 (ResManager), 下载的文件保留列表里的大小写, 所以下载目录里按不分大小写找
    /// </summary>
    public static string GetABPath(string file)
    {
        string path = GetBackABPath(file);
        if (File.Exists(path))
        {
            return path;
        }
        string dir = Path.GetDirectoryName(path);
        if (Directory.Exists(dir))
        {
            foreach (string down in Directory.GetFiles(dir))
            {
                // Only the file name is compared loosely; the directory part must match as given.
                // For example, a request for ui/main.ab finds a downloaded ui/Main.ab.
                if (string.Equals(Path.GetFileName(down), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase))
                {
                    return down;
                }
            }
        }
        // The packaged path is returned without checking that the file exists there.
        return Path.Combine(Application.streamingAssetsPath, file);
    }

    /// <summary>
    /// 下载资源的存放路径
    /// </summary>
    public static string GetBackABPath(string file)
    {
        return Path.Combine(GetBackABPath(), file);
    }

    /// <summary>
    /// 下载资源的存放目录
    /// </summary>
    public static string GetBackABPath()
    {
        if (backABPath == null)
        {
            InitPath();
        }
        return backABPath;
    }

    /// <summary>
    /// 拼接地址(或目录)和文件名
    /// </summary>
    public static string GetServerPath(string path, string name)
    {
        if (string.IsNullOrEmpty(path))
        {
            return name;
        }
        // Examples: ("res", "a.ab") gives res/a.ab; with a trailing slash or backslash no second
        // separator is added; an empty or null path gives just a.ab.
        if (path.EndsWith("/") || path.EndsWith("\\"))
        {
            return path + name;
        }
        return path + "/" + name;
    }

    /// <summary>
    /// 包内资源的 WWW 地址
    /// </summary>
    public static string GetWWWABBuildInPath(string file)
    {
        return "file://" + Path.Combine(Application.streamingAssetsPath, file);
    }

    /// <summary>
    /// 本地数据目录, 以分隔符结尾
    /// </summary>
    public static string GetConfigPath()
    {
        if (configPath == null)
        {
            InitPath();
        }
        return configPath;
    }
}
