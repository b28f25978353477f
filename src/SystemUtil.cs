/*
 * Keeps one lazily created SystemUtil instance and hands out a device id that stays the same
 * across runs, generated once and stored in PlayerPrefs.
 */
using System;
using UnityEngine;

/// <summary>
/// 系统工具
/// </summary>
public class SystemUtil
{
    private const string DEVICE_ID_KEY = "UniqueDeviceId";

    private static SystemUtil instance;

    public static SystemUtil Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new SystemUtil();
            }

            return instance;
        }
    }

    /// <summary>
    /// 设备唯一id: 第一次取时生成, 存在 PlayerPrefs 里
    /// </summary>
    public string getUniqueDeviceId()
    {
        string id = PlayerPrefs.GetString(DEVICE_ID_KEY, "");
        if (string.IsNullOrEmpty(id))
        {
            // Format N gives 32 hex digits with no hyphens. Save writes the preference out at once
            // instead of waiting for a normal quit.
            id = Guid.NewGuid().ToString("N");
            PlayerPrefs.SetString(DEVICE_ID_KEY, id);
            PlayerPrefs.Save();
        }
        return id;
    }
}
