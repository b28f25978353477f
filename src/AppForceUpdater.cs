/*
 * Compares the server app version with the bundled one and, when the server's is newer, asks the
 * player through a popup before downloading the package from a weighted random url. The bytes are
 * written to the temporary cache folder and handed to SDKManager to install. A failed download or
 * write opens a popup whose confirm action runs Download again.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 整包更新
/// 服务器程序版本 (Reset 传入) 高于 LocalConfig.AppVersion 时提示下载新包 (地址为安装包文件地址),
/// 下载完交给 SDK 安装; 不高于时直接回调.
/// </summary>
public class AppForceUpdater : BaseDownloader
{
    private static AppForceUpdater instance;

    public static AppForceUpdater Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new AppForceUpdater();
            }

            return instance;
        }
    }

    /// <summary>
    /// The force flag is ignored, and the decision rests only on mVersion, which Reset set earlier.
    /// The callback runs here only when the server version is not newer; on the newer path it is
    /// stored but not called.
    /// </summary>
    public override void CheckUpdate(Action callback, bool force)
    {
        mCallback = callback;
        string localVersion = LocalConfig.Singleton.AppVersion;
        Debuger.Log("程序版本 本地", localVersion, "服务器", mVersion);
        if (VersionCompare.CompareVersion(mVersion, localVersion) <= 0)
        {
            if (mCallback != null)
            {
                mCallback();
            }
            return;
        }

        // The size is read from one url before the popup, but Download calls getDownloadUrl again,
        // so with several weighted urls it may fetch from a different one.
        int size = SDKManager.Singleton.GetURLFileSize(getDownloadUrl());
        StartUpLuaBridge.Singleton.ShowNewAppVersionPopup(localVersion, mVersion, size, Download);
    }

    public override void Download()
    {
        WWWLoader.Singleton.Download(getDownloadUrl(), onLoadCmp, onLoadUpdate, mVersion, false, int.MaxValue);
    }

    protected override void onLoadCmp(string path, byte[] data)
    {
        base.onLoadCmp(path, data);
        if (!Loaded)
        {
            return;
        }

        // The local file keeps the url's file name, so a url ending in game.apk is written to
        // temporaryCachePath/game.apk.
        string file = Path.Combine(Application.temporaryCachePath, Path.GetFileName(path));
        try
        {
            File.WriteAllBytes(file, data);
        }
        catch (Exception ex)
        {
            Debuger.Err("写文件出错 AppForceUpdater", file, ex.Message);
            StartUpLuaBridge.Singleton.ShowWriteFileErrorPopup(Download);
            return;
        }
        SDKManager.Singleton.InstallApp(file);
    }

    protected override void onLoadFail()
    {
        StartUpLuaBridge.Singleton.ShowNoNetPopup(Download);
    }
}
