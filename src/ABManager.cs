using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Opens asset bundles from their local path (PathUtil.GetABPath: the downloaded copy, else the
/// shipped one) and keeps the versions of downloaded bundles: the version the server lists for a
/// bundle (SetServerVersion) becomes the local one once its file is written (RemoveServerToLocal).
/// </summary>
public class ABManager
{
    public static ABManager Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new ABManager();
            }
            return instance;
        }
    }
    private static ABManager instance = null;

    /// <summary>
    /// Local versions are kept in PlayerPrefs under this prefix and the bundle name (chosen here).
    /// </summary>
    private const string localVersionKey = "ABVersion_";

    private Dictionary<string, int> serverVersionMap = new Dictionary<string, int>();

    /// <summary>
    /// Opens bundle res and hands it to callback, null when it cannot be read. async hands it over
    /// on a later frame (at once while no coroutine host runs yet).
    /// </summary>
    public void LoadAB(string res, Action<string, AssetBundle> callback, bool async)
    {
        if (async && CoroutineManager.Singleton != null)
        {
            CoroutineManager.Singleton.delayedCall(0f, () =>
            {
                callback(res, AssetBundle.LoadFromFile(PathUtil.GetABPath(res)));
            });
            return;
        }
        callback(res, AssetBundle.LoadFromFile(PathUtil.GetABPath(res)));
    }

    /// <summary>
    /// Whether res has been downloaded at version or later.
    /// </summary>
    public bool IsLoaded(string res, int version)
    {
        return PlayerPrefs.GetInt(localVersionKey + res, -1) >= version && File.Exists(PathUtil.GetBackABPath(res));
    }

    public void SetServerVersion(string res, int version)
    {
        serverVersionMap[res] = version;
    }

    /// <summary>
    /// Called once fileName is written to the download folder: its server version becomes the local
    /// one.
    /// </summary>
    public void RemoveServerToLocal(string fileName)
    {
        int version;
        if (serverVersionMap.TryGetValue(fileName, out version))
        {
            serverVersionMap.Remove(fileName);
            PlayerPrefs.SetInt(localVersionKey + fileName, version);
            PlayerPrefs.Save();
        }
    }
}
