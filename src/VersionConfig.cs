/*
 * Downloads the version file, parses its JSON into version strings, two flags and a set of
 * weighted URL lists, then invokes the stored callback. Download hands the request to WWWLoader
 * with a fresh tick-count key and the highest priority. The completion handler lets the base class
 * handle the load first, stops unless Loaded is then true, and fills every property, resolving
 * relative URLs against the file's own address. A failed load shows a no-network popup that
 * retries through Download. The static isInAuditing is overwritten on every successful load, so it
 * reflects the latest file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SimpleJSON;

/// <summary>
/// 版本文件 (地址来自 LocalConfig.ConfigUrlList), json:
/// {"appVersion": "1.0.0", "forceResVersion": "1.0.0", "backResVersion": "1.0.0",
///  "serverListVersion": "1", "noticeVersion": "1", "isInAuditing": false, "useLoginServer": false,
///  "configUrls": [地址], "appUrls": [安装包地址], "forceResUrls": [强制更新列表地址], "forceDownloadUrls": [强制更新文件目录地址],
///  "backResUrls": [后台下载列表地址], "backDownloadUrls": [后台下载文件目录地址],
///  "serverListUrls": [服务器列表地址], "noticeUrls": [公告地址],
///  "loginMsg": [{"url": 登录服的登录历史地址}], "serverListUrl": [{"url": 登录历史地址}]}
/// 地址 = {"url": "...", "random": 权重}; 不含 "://" 的 url 相对于版本文件所在目录. 登录历史地址里 {0}=渠道id {1}=用户id.
/// 服务器列表: [{"id": "1001", "name": "...", "ip": "127.0.0.1", "port": 7001}]; 公告: [{"title": "...", "content": "..."}];
/// 登录历史: 最近登录过的服务器id数组, 如 ["1001"]. 这三种原样交给 lua.
/// </summary>
public class VersionConfig : BaseDownloader
{
    /// <summary>
    /// Created lazily on the first Singleton access and then kept for the life of the process.
    /// </summary>
    private static VersionConfig instance;

    public static VersionConfig Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new VersionConfig();
            }

            return instance;
        }
    }

    /// <summary>
    /// 审核中
    /// </summary>
    public static bool isInAuditing = false;

    public string AppVersion { get; private set; }
    public string ForceResVersion { get; private set; }
    public string BackResVersion { get; private set; }
    public string ServerListVersion { get; private set; }
    public string NoticeVersion { get; private set; }

    public List<UrlEntry> ConfigUrlList { get; private set; }
    public List<UrlEntry> AppUrlList { get; private set; }
    public List<UrlEntry> ForceResUrlList { get; private set; }
    public List<UrlEntry> ForceDownloadUrlList { get; private set; }
    public List<UrlEntry> BackResUrlList { get; private set; }
    public List<UrlEntry> BackDownloadUrlList { get; private set; }
    public List<UrlEntry> ServerListUrlList { get; private set; }
    public List<UrlEntry> NoticeUrlList { get; private set; }

    /// <summary>
    /// 登录历史从登录服取 (LoginMsgJsonValue), 否则从 ServerListUrl 取
    /// </summary>
    public bool UseLoginServer { get; private set; }
    public string LoginMsgJsonValue { get; private set; }
    public string ServerListUrl { get; private set; }

    public override void Download()
    {
        // The key is the current tick count, a new value on each call, so WWWLoader's url+key
        // cache never matches and the file is always fetched again; checkMd5 is false, so the key
        // is never compared as a hash, and int.MaxValue places the request ahead of every queued
        // request with a lower priority.
        WWWLoader.Singleton.Download(getDownloadUrl(), onLoadCmp, onLoadUpdate, DateTime.Now.Ticks.ToString(), false, int.MaxValue);
    }

    protected override void onLoadCmp(string path, byte[] data)
    {
        base.onLoadCmp(path, data);
        // When the base call leaves Loaded false, every property keeps its old value and mCallback
        // is not invoked.
        if (!Loaded)
        {
            return;
        }

        JSONNode json = JSON.Parse(Encoding.UTF8.GetString(data));
        AppVersion = json["appVersion"].Value;
        ForceResVersion = json["forceResVersion"].Value;
        BackResVersion = json["backResVersion"].Value;
        ServerListVersion = json["serverListVersion"].Value;
        NoticeVersion = json["noticeVersion"].Value;
        isInAuditing = json["isInAuditing"].AsBool;
        UseLoginServer = json["useLoginServer"].AsBool;
        Debuger.Log("版本文件 程序", AppVersion, "资源", ForceResVersion, "后台资源", BackResVersion, "服务器列表", ServerListVersion, "公告", NoticeVersion);

        ConfigUrlList = ReadUrlList(json["configUrls"], path);
        // An empty or missing configUrls falls back to mUrlList from the base class, so the list
        // of config addresses is never replaced by an empty one.
        if (ConfigUrlList.Count == 0)
        {
            ConfigUrlList = mUrlList;
        }
        AppUrlList = ReadUrlList(json["appUrls"], path);
        ForceResUrlList = ReadUrlList(json["forceResUrls"], path);
        ForceDownloadUrlList = ReadUrlList(json["forceDownloadUrls"], path);
        BackResUrlList = ReadUrlList(json["backResUrls"], path);
        BackDownloadUrlList = ReadUrlList(json["backDownloadUrls"], path);
        ServerListUrlList = ReadUrlList(json["serverListUrls"], path);
        NoticeUrlList = ReadUrlList(json["noticeUrls"], path);
        // Unlike the other lists, these two become JSON text and keep only each entry's url; the
        // weights are dropped.
        LoginMsgJsonValue = readLoginUrls(json["loginMsg"], path);
        ServerListUrl = readLoginUrls(json["serverListUrl"], path);

        // Runs last, so the callback sees every property already filled from this file.
        if (mCallback != null)
        {
            mCallback();
        }
    }

    protected override void onLoadFail()
    {
        // The popup is given Download itself, so each retry sends a new request with a new tick
        // key.
        StartUpLuaBridge.Singleton.ShowNoNetPopup(Download);
    }

    /// <summary>
    /// 读地址列表, 相对地址按 baseUrl 所在目录补全
    /// </summary>
    internal static List<UrlEntry> ReadUrlList(JSONNode node, string baseUrl)
    {
        // Anything other than a JSON array, a missing key included, yields an empty list and never
        // null; the Count check in onLoadCmp relies on this.
        List<UrlEntry> list = new List<UrlEntry>();
        JSONArray arr = node as JSONArray;
        if (arr != null)
        {
            for (int i = 0; i < arr.Count; i++)
            {
                // Entries keep their file order; an entry without a url passes an empty string
                // through getFullUrl unchanged.
                list.Add(new UrlEntry() { url = getFullUrl(arr[i]["url"].Value, baseUrl), random = arr[i]["random"].AsInt });
            }
        }
        return list;
    }

    private static string readLoginUrls(JSONNode node, string baseUrl)
    {
        JSONArray arr = node as JSONArray;
        // A missing or non-array node gives an empty string, not the text of an empty array.
        if (arr == null)
        {
            return string.Empty;
        }
        JSONArray ret = new JSONArray();
        for (int i = 0; i < arr.Count; i++)
        {
            JSONClass entry = new JSONClass();
            entry.Add("url", getFullUrl(arr[i]["url"].Value, baseUrl));
            // The key is null, so the entry is appended; the result reads like [{"url":"..."}].
            ret.Add(null, entry);
        }
        return ret.ToString();
    }

    private static string getFullUrl(string url, string baseUrl)
    {
        // Empty URLs and those containing a scheme separator pass through unchanged; only a
        // relative url is joined to the base.
        if (string.IsNullOrEmpty(url) || url.Contains("://"))
        {
            return url;
        }
        // Keeps the base up to and including its last slash: base "x/y/v.json" with url
        // "list.json" gives "x/y/list.json"; a base with no slash gives index -1, an empty prefix,
        // and the url comes back unchanged.
        return baseUrl.Substring(0, baseUrl.LastIndexOf('/') + 1) + url;
    }
}
