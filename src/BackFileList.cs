/*
 * Downloads the background file list from a weighted random url. The parsed JSON array goes to
 * InGameForceFileList together with the file urls set through SetDownloadUrl, and then the stored
 * callback runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SimpleJSON;

/// <summary>
/// 后台下载文件列表
/// json: [{"res": "文件名", "ver": 1, "level": 优先级}], 交给 InGameForceFileList:
/// level > 0 的文件启动后就在后台下载, 其余在进入地图且达到等级时强制下载; 文件地址 = 下载目录地址+res.
/// </summary>
public class BackFileList : BaseDownloader
{
    private static BackFileList instance;

    public static BackFileList Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new BackFileList();
            }

            return instance;
        }
    }

    private List<UrlEntry> downloadList = new List<UrlEntry>();

    public void SetDownloadUrl(List<UrlEntry> list)
    {
        downloadList = list != null ? list : new List<UrlEntry>();
    }

    public override void Download()
    {
        // The current tick count is passed as the version argument, so the value changes from call
        // to call.
        WWWLoader.Singleton.Download(getDownloadUrl(), onLoadCmp, onLoadUpdate, DateTime.Now.Ticks.ToString(), false, int.MaxValue);
    }

    protected override void onLoadCmp(string path, byte[] data)
    {
        base.onLoadCmp(path, data);
        if (!Loaded)
        {
            return;
        }

        // If the text is not a JSON array, the as-cast leaves arr null and it is passed on as
        // null. downloadList is read at this point, so SetDownloadUrl must come before the list
        // arrives.
        JSONArray arr = JSON.Parse(Encoding.UTF8.GetString(data)) as JSONArray;
        InGameForceFileList.Singleton.InitFileJson(arr, downloadList);

        if (mCallback != null)
        {
            mCallback();
        }
    }

    public void BeginBackDownLoad()
    {
        InGameForceFileList.Singleton.StartBackDownload();
    }
}
