using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Downloads bundles in the background, from the back download addresses of the version config
/// into the download folder, and has ABManager record their version.
/// </summary>
public class ABDownLoader
{
    public static ABDownLoader Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new ABDownLoader();
            }
            return instance;
        }
    }
    private static ABDownLoader instance = null;

    // Callbacks of the downloads under way, by bundle.
    private Dictionary<string, Action<string, bool>> loadingMap = new Dictionary<string, Action<string, bool>>();

    /// <summary>
    /// Downloads res at version unless it is local at that version already (force downloads it
    /// anyway). callback, which may be null, gets res and whether it is there now. A res already
    /// downloading only gains the callback.
    /// </summary>
    public void Load(string res, Action<string, bool> callback, int version, bool force)
    {
        if (!force && ABManager.Singleton.IsLoaded(res, version))
        {
            if (callback != null)
            {
                callback(res, true);
            }
            return;
        }
        Action<string, bool> callbacks;
        if (loadingMap.TryGetValue(res, out callbacks))
        {
            loadingMap[res] = callbacks + callback;
            return;
        }
        loadingMap.Add(res, callback);
        WWWLoader.Singleton.Download(PathUtil.GetServerPath(getDownloadUrl(), res), (path, data) =>
        {
            onLoaded(res, version, data);
        });
    }

    void onLoaded(string res, int version, byte[] data)
    {
        Action<string, bool> callbacks = loadingMap[res];
        loadingMap.Remove(res);
        bool done = false;
        if (data != null)
        {
            try
            {
                File.WriteAllBytes(PathUtil.GetBackABPath(res), data);
                ABManager.Singleton.SetServerVersion(res, version);
                ABManager.Singleton.RemoveServerToLocal(res);
                done = true;
            }
            catch (Exception ex)
            {
                Debuger.Err("写文件出错 ABDownLoader", res, ex.Message);
            }
        }
        else
        {
            Debuger.Err("下载失败 ABDownLoader", res);
        }
        if (callbacks != null)
        {
            callbacks(res, done);
        }
    }

    /// <summary>
    /// 根据权重随机返回一个下载地址
    /// </summary>
    string getDownloadUrl()
    {
        List<UrlEntry> list = VersionConfig.Singleton.BackDownloadUrlList;
        if (list == null || list.Count == 0)
        {
            return string.Empty;
        }
        int all = 0;
        for (int i = 0; i < list.Count; i++)
        {
            all += list[i].random;
        }
        int randomNum = UnityEngine.Random.Range(0, all);
        int sum = 0;
        for (int i = 0; i < list.Count; i++)
        {
            sum += list[i].random;
            if (randomNum < sum)
            {
                return list[i].url;
            }
        }
        return list[0].url;
    }
}
