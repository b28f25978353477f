using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Manager of Lua (only use in release version)
/// </summary>
public class LuaManager
{
    /// <summary>
    /// singleton
    /// </summary>
    public static LuaManager Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new LuaManager();
            }
            return LuaManager.instance;
        }
    }
    private static LuaManager instance = null;

    private Dictionary<string, byte[]> byteMap = new Dictionary<string, byte[]>();

    /// <summary>
    /// Load lua scripts from ab
    /// </summary>
    public void LoadScripts()
    {
        // In the editor nothing is loaded, so ReadFile always returns null there and scripts must
        // come from elsewhere.
        if (Application.isEditor) 
            return;

        //fix: LoadScripts频繁调用
        if (byteMap.Count > 0)
        {
            // A second call rebuilds the map from scratch, so entries from the earlier load,
            // hotfix ones included, do not linger.
            Clear();
        }

        string path = PathUtil.GetABPath("lua_scripts.bytes");
        AssetBundle ab = AssetBundle.LoadFromFile(path);
        if (ab != null)
        {
            TextAsset[] arr = ab.LoadAllAssets<TextAsset>();
            if (arr != null)
            {
                for (int i = 0, count = arr.Length; i < count; i++)
                {
                    // Keys are lowercased asset names to match ReadFile, and a repeated
                    // name keeps the last entry.
                    byteMap[arr[i].name.ToLower()] = arr[i].bytes;
                }
            }
            ab.Unload(false);
        }


        // only for hotfix currently
        ForceManager.Singleton.LoadLua((name, bytes) =>
        {
            // Runs after the bundle load, so a hotfix script replaces a bundle script of the same
            // name.
            byteMap[name] = bytes;
        });
    }


    /// <summary>
    /// Read the file by file name (without extension)
    /// </summary>
    public byte[] ReadFile(string fileName)
    {
        // "Scripts/Main.lua" becomes "main".
        fileName = Path.GetFileNameWithoutExtension(fileName).ToLower();
        if (byteMap.ContainsKey(fileName))
        {
            return byteMap[fileName];
        }
        return null;
    }

    private void Clear()
    {
        Tower.Resource.Singleton.ReturnObj("lua_scripts.bytes");
        Tower.Resource.Singleton.GCObj("lua_scripts.bytes");
        byteMap.Clear();
    }
}
