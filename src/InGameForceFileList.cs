/*
 * Downloads a server-supplied list of asset bundles that must be present after entering the game,
 * reporting progress and invoking a one-shot callback once every listed bundle reports loaded.
 * InitFileJson must run first: it stores the weighted mirror list and fills fileMap with the
 * entries not yet loaded. Begin then starts a round: loaded entries are counted, and the rest are
 * queued with WWWLoader from one randomly weighted mirror. When callbacks reach the entry count,
 * or after a retry from an error popup, startDownload runs again and re-checks every entry.
 * StartBackDownload instead queues positive-priority bundles through ABDownLoader without tracking
 * them.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using System.IO;
/// <summary>
/// 进入游戏之后强制下载文件列表
/// </summary>
public class InGameForceFileList
{
    private static InGameForceFileList instance;

    /// <summary>
    /// Keyed by resource name, and holds only entries that were not loaded when InitFileJson read
    /// them.
    /// </summary>
    private Dictionary<string, FileEntry> fileMap = new Dictionary<string, FileEntry>();

    private System.Action loadedCallback;

    /// <summary>
    /// Entry count captured at the start of each round; it is the target for both loadedCount and
    /// cbCount.
    /// </summary>
    private int totalCount;

    private int loadedCount;

    /// <summary>
    /// Counts every download callback of the current round, success or failure, plus entries already
    /// loaded when it started; reset by each startDownload.
    /// </summary>
    private int cbCount;

    /// <summary>
    /// Mirrors with integer weights in random; replaced wholesale by InitFileJson.
    /// </summary>
    private List<UrlEntry> downloadList = new List<UrlEntry>();

    public InGameForceFileList()
    {

    }
    public static InGameForceFileList Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new InGameForceFileList();
            }

            return instance;
        }
    }

    public void Begin(System.Action callback)
    {
        loadedCallback = callback;
        startDownload();
    }

    /// <summary>
    /// With checkVersion set, entries of priority 0 or below are ignored, so only positive-priority
    /// bundles that are not loaded count.
    /// </summary>
    public bool HasFileToDownload(bool checkVersion = false)
    {
        foreach(var file in fileMap)
        {
            FileEntry entry = file.Value;
            if(checkVersion)
            {
                if (!ABManager.Singleton.IsLoaded(entry.resName, entry.version) && entry.priority > 0 )
                    return true;
            }
            else
            {
                if (!ABManager.Singleton.IsLoaded(entry.resName, entry.version))
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Reversed comparison so that Sort puts higher priority first.
    /// </summary>
    private int sortFileList(FileEntry f1, FileEntry f2)
    {
        return f2.priority.CompareTo(f1.priority);
    }
    public void StartBackDownload()
    {
        List<FileEntry> listEntry = new List<FileEntry>(fileMap.Values);

        listEntry.Sort(sortFileList);

        string url = getDownloadUrl();
        for (int i = 0, imax = listEntry.Count; i < imax; i++)
        {
            FileEntry entry = listEntry[i];

            // Entries of priority 0 or below are never fetched here.
            if (!ABManager.Singleton.IsLoaded(entry.resName, entry.version) && entry.priority > 0)
            {
                ABDownLoader.Singleton.Load(entry.resName, null, entry.version,false);
            }

        }
    }
    private void startDownload()
    {
        cbCount = 0;
        loadedCount = 0;
        // With an empty map the target is 0, so the check below passes at once and the callback
        // fires without any download.
        totalCount = fileMap.Count;
        string url = getDownloadUrl();
        foreach(var pair in fileMap)
        {
            var entry = pair.Value;
            if(ABManager.Singleton.IsLoaded(entry.resName, entry.version))
            {
                loadedCount++;
                cbCount++;
            }
            else
            {
                WWWLoader.Singleton.Download(PathUtil.GetServerPath(url, entry.resName), onFileLoaded, null, entry.md5, false, entry.priority);
            }
        }
        // The callback fires only here, when every entry reports loaded, and once per Begin: a
        // late callback of an earlier round may start another round.
        if (loadedCount >= totalCount)
        {
            if (loadedCallback != null)
            {
                System.Action callback = loadedCallback;
                loadedCallback = null;
                callback();
            }
            WWWLoader.Singleton.ReleaseCoroutine();
        }
        else
        {
            DownloadLoadingBridge.Singleton.SetProgress(loadedCount, totalCount);
        }
    }

    /// <summary>
    /// Counts the callback, writes the bytes to the path built by GetBackABPath from the file name,
    /// and advances progress. Both error branches return before the completion check and rely on
    /// the popup's retry to start a new round.
    /// </summary>
    protected virtual void onFileLoaded(string path, byte[] data)
    {
        cbCount++;
        if (data != null)
        {
            string fileName = System.IO.Path.GetFileName(path);
            string tempPath = PathUtil.GetBackABPath(fileName);
            try
            {
                if (File.Exists(tempPath))
                    File.Delete(tempPath);
                File.WriteAllBytes(tempPath, data);
                ABManager.Singleton.RemoveServerToLocal(fileName); //服务器强制下载的文件不要update UI事件
                loadedCount++;
                DownloadLoadingBridge.Singleton.SetProgress(loadedCount, totalCount);
            }
            catch (Exception ex)
            {
                Debuger.Err("写文件出错 IngameForceFileList", path, ex.Message);
                DownloadLoadingBridge.Singleton.ShowWriteFileErrorPopup(() =>
                {
                    startDownload();
                });
                return;
            }
        }
        else
        {
            Debuger.Err("下载失败 IngameForceFileList", path);
            DownloadLoadingBridge.Singleton.ShowNoNetErrorPopup(() =>
            {
                startDownload();
            });
            return;
        }
        // A new round re-checks every entry through IsLoaded and downloads again any that still
        // report not loaded.
        if (cbCount >= totalCount)
        {
            startDownload();
        }
    }

    /// <summary>
    /// 根据权重随机返回一个下载地址
    /// </summary>
    protected string getDownloadUrl()
    {
        // Weighted pick: with weights 3 and 1, all is 4 and randomNum is 0 to 3 because Range
        // excludes its maximum; 0, 1 and 2 fall under the first sum of 3, and 3 selects the second
        // mirror.
        int all = 0;
        for (int i = 0; i < downloadList.Count; i++)
        {
            all += downloadList[i].random;
        }
        int randomNum = UnityEngine.Random.Range(0, all);
        int sum = 0;
        for (int i = 0; i < downloadList.Count; i++)
        {
            sum += downloadList[i].random;
            if (randomNum < sum)
            {
                return downloadList[i].url;
            }
        }
        // Reached when the weights sum to 0 or the list is empty; falls back to the first mirror,
        // or an empty string when there is none.
        Debuger.Err("随机地址 没有随机到 > InGameForceFileList", randomNum, all);
        if (downloadList.Count > 0)
        {
            return downloadList[0].url;
        }
        else
        {
            return string.Empty;
        }
    }


    public void InitFileJson(JSONArray arr, List<UrlEntry> list)
    {
        downloadList = list;
        if (arr != null)
        {
            string resName = string.Empty;
            int ver = 0;
            int level = 0;
            for (int i = 0; i < arr.Count; i++)
            {
                ver = arr[i]["ver"].AsInt;
                resName = arr[i]["res"].Value;
                level = arr[i]["level"].AsInt;

                if (!ABManager.Singleton.IsLoaded(resName, ver))
                {
                    ABManager.Singleton.SetServerVersion(resName, ver);

                    // Add throws if the array repeats a resource name that is still not loaded.
                    fileMap.Add(resName, new FileEntry() { resName = resName, version = ver , priority = level });
                }
            }
        }
    }
}
