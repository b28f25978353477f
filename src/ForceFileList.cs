/*
 * Runs the start-up resource update. When the server resource version is newer, it downloads a
 * JSON list, keeps the entries newer than the local version, asks the player, then requests all of
 * them at once. The counters and flags below hold the state of a round and are read when its last
 * callback arrives. A failure opens a popup that starts a new round for the files still missing.
 * The callback runs once everything is written or when nothing was needed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SimpleJSON;

/// <summary>
/// 启动时强制更新的文件列表
/// 服务器资源版本 (Reset 传入) 高于本地时下载列表, json: [{"res": "文件名", "ver": 1, "size": 字节数, "md5": "可为空"}]
/// ver 大于本地资源版本 (VersionCompare.ConvertToIntVersion) 的文件从 下载目录地址+res 下载到 PathUtil.GetBackABPath(res).
/// </summary>
public class ForceFileList : BaseDownloader
{
    private static ForceFileList instance;

    public static ForceFileList Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new ForceFileList();
            }

            return instance;
        }
    }

    private List<UrlEntry> downloadList = new List<UrlEntry>();

    private string localVersion;

    private List<FileEntry> fileList = new List<FileEntry>();

    /// <summary>
    /// Entries written in any round, which the retry round skips. It holds the same objects as
    /// fileList, so lookups match.
    /// </summary>
    private HashSet<FileEntry> loadedSet = new HashSet<FileEntry>();

    private int totalSize;

    /// <summary>
    /// Bytes of the files written so far, carried across rounds so the progress shown does not
    /// restart.
    /// </summary>
    private int loadedSize;

    /// <summary>
    /// Files requested in the current round; the round ends when cbCount reaches this number.
    /// </summary>
    private int loadingCount;

    private int cbCount;

    /// <summary>
    /// Set by any failed file in the round and checked only after the last callback.
    /// </summary>
    private bool netError;

    private bool writeError;

    public void SetDownloadUrl(List<UrlEntry> list)
    {
        downloadList = list != null ? list : new List<UrlEntry>();
    }

    /// <summary>
    /// Takes the local version as an argument and is an overload, not an override of the base
    /// CheckUpdate. It must follow Reset so that mVersion holds the server version.
    /// </summary>
    public void CheckUpdate(string localVersion, Action callback)
    {
        this.localVersion = localVersion;
        mCallback = callback;
        Debuger.Log("资源版本 本地", localVersion, "服务器", mVersion);
        if (VersionCompare.CompareVersion(mVersion, localVersion) <= 0)
        {
            finish();
            return;
        }
        Download();
    }

    public override void Download()
    {
        WWWLoader.Singleton.Download(getDownloadUrl(), onLoadCmp, onLoadUpdate, DateTime.Now.Ticks.ToString(), false, int.MaxValue);
    }

    protected override void onLoadCmp(string path, byte[] data)
    {
        base.onLoadCmp(path, data);
        if (!Loaded)
        {
            return;
        }

        // A new list discards all progress from an earlier one.
        fileList.Clear();
        loadedSet.Clear();
        totalSize = 0;
        loadedSize = 0;
        int localVer = VersionCompare.ConvertToIntVersion(localVersion);
        JSONArray arr = JSON.Parse(Encoding.UTF8.GetString(data)) as JSONArray;
        if (arr != null)
        {
            for (int i = 0; i < arr.Count; i++)
            {
                FileEntry entry = new FileEntry()
                {
                    resName = arr[i]["res"].Value,
                    version = arr[i]["ver"].AsInt,
                    size = arr[i]["size"].AsInt,
                    md5 = arr[i]["md5"].Value
                };
                // Example: a local version that converts to 3, with entries at ver 2, 4 and 5,
                // keeps the last two, and totalSize is the sum of their sizes.
                if (entry.version > localVer)
                {
                    fileList.Add(entry);
                    totalSize += entry.size;
                }
            }
        }
        Debuger.Log("强制更新文件", fileList.Count, "个", totalSize, "字节");

        if (fileList.Count == 0)
        {
            finish();
            return;
        }
        StartUpLuaBridge.Singleton.ShowDownloadPopup("资源更新", "发现新的资源, 是否下载?", totalSize, startDownload);
    }

    protected override void onLoadFail()
    {
        StartUpLuaBridge.Singleton.ShowNoNetPopup(Download);
    }

    /// <summary>
    /// 下载还没下好的文件; 一轮全部回调后, 有失败就弹窗, 选是再下一轮
    /// </summary>
    private void startDownload()
    {
        cbCount = 0;
        netError = false;
        writeError = false;
        // Only files not yet written are requested again.
        List<FileEntry> list = fileList.FindAll(f => !loadedSet.Contains(f));
        loadingCount = list.Count;
        StartUpLuaBridge.Singleton.ShowProgress(loadedSize, totalSize);

        // One url is picked per round and used for every file in it.
        string url = getDownloadUrl(downloadList);
        for (int i = 0; i < list.Count; i++)
        {
            FileEntry entry = list[i];
            ABManager.Singleton.SetServerVersion(entry.resName, entry.version);
            // entry is declared inside the loop, so each lambda keeps its own file rather than the
            // last one.
            WWWLoader.Singleton.Download(PathUtil.GetServerPath(url, entry.resName), (p, d) => onFileLoaded(entry, d), null, entry.md5, true, 0);
        }
    }

    private void onFileLoaded(FileEntry entry, byte[] data)
    {
        cbCount++;
        if (data == null)
        {
            netError = true;
        }
        else
        {
            string file = PathUtil.GetBackABPath(entry.resName);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllBytes(file, data);
                Debuger.Log("已下载", file, data.Length, "字节");
                ABManager.Singleton.RemoveServerToLocal(entry.resName);
                loadedSet.Add(entry);
                loadedSize += entry.size;
                StartUpLuaBridge.Singleton.ShowProgress(loadedSize, totalSize);
            }
            catch (Exception ex)
            {
                Debuger.Err("写文件出错 ForceFileList", file, ex.Message);
                writeError = true;
            }
        }

        if (cbCount < loadingCount)
        {
            return;
        }
        // A write failure takes precedence over a network failure in the same round. Example: with
        // files of 100 and 200 bytes where the second fails on the network, progress shows 100 of
        // 300 and the retry fetches only the 200-byte file.
        if (writeError)
        {
            StartUpLuaBridge.Singleton.ShowWriteFileErrorPopup(startDownload);
        }
        else if (netError)
        {
            StartUpLuaBridge.Singleton.ShowNoNetPopup(startDownload);
        }
        else
        {
            finish();
        }
    }

    private void finish()
    {
        if (mCallback != null)
        {
            mCallback();
        }
    }
}
