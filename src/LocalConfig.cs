/*
 * Loads the bundled config, then lets a saved copy override the resource version and the url list
 * when both were written for the same app version. It can also write the current values back. Init
 * must run before the properties are read, and ForceResVersion may be changed afterwards and saved
 * with SaveToLocal.
 */
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// 本地配置
/// 包内 StreamingAssets/localconfig.json 与保存的 PathUtil.GetConfigPath()+"localconfig.json" 格式相同:
/// {"appVersion": "1.0.0", "forceResVersion": "1.0.0", "configUrls": [{"url": "version.json", "random": 1}]}
/// 不含 "://" 的 url 相对于 StreamingAssets. 程序版本取包内的; 资源版本和版本文件地址取保存的,
/// 但保存时的程序版本与包内不同 (换了新包) 时作废, 并清掉下载的资源 (NeedUnloadBuildInRes).
/// </summary>
public class LocalConfig
{
    private const string FILE_NAME = "localconfig.json";

    private static LocalConfig instance;

    public static LocalConfig Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new LocalConfig();
            }

            return instance;
        }
    }

    public string AppVersion { get; private set; }

    public string ForceResVersion { get; set; }

    /// <summary>
    /// 本次启动时本地资源的版本
    /// </summary>
    public string LocalForceResVersion { get; private set; }

    public List<UrlEntry> ConfigUrlList { get; private set; }

    public bool NeedUnloadBuildInRes { get; private set; }

    public void Init()
    {
        // ReadUrlList resolves relative urls in both files against this bundled file's path.
        string baseUrl = PathUtil.GetWWWABBuildInPath(FILE_NAME);
        JSONNode json = JSON.Parse(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, FILE_NAME)));
        AppVersion = json["appVersion"].Value;
        ForceResVersion = json["forceResVersion"].Value;
        ConfigUrlList = VersionConfig.ReadUrlList(json["configUrls"], baseUrl);
        NeedUnloadBuildInRes = false;

        string savePath = PathUtil.GetConfigPath() + FILE_NAME;
        if (File.Exists(savePath))
        {
            JSONNode saved = JSON.Parse(File.ReadAllText(savePath));
            if (saved["appVersion"].Value == AppVersion)
            {
                ForceResVersion = saved["forceResVersion"].Value;
                List<UrlEntry> list = VersionConfig.ReadUrlList(saved["configUrls"], baseUrl);
                // An empty saved url list keeps the bundled urls rather than leaving none.
                if (list.Count > 0)
                {
                    ConfigUrlList = list;
                }
            }
            else
            {
                // The saved values are then ignored, so the bundled resource version and urls stay
                // in use.
                NeedUnloadBuildInRes = true;
            }
        }
        // Copied after the override, so it keeps the version this start began with even after
        // ForceResVersion changes.
        LocalForceResVersion = ForceResVersion;
    }

    public void SetUrlList(List<UrlEntry> list)
    {
        ConfigUrlList = list;
    }

    public void SaveToLocal()
    {
        // 包内的地址存成相对的, 程序换了目录也能用
        string baseUrl = PathUtil.GetWWWABBuildInPath(FILE_NAME);
        // Keeps the folder part with its final slash. A path ending in A/localconfig.json becomes
        // A/, and A/version.json is then saved as version.json.
        baseUrl = baseUrl.Substring(0, baseUrl.LastIndexOf('/') + 1);
        JSONArray urls = new JSONArray();
        for (int i = 0; i < ConfigUrlList.Count; i++)
        {
            string url = ConfigUrlList[i].url;
            JSONClass entry = new JSONClass();
            entry.Add("url", url.StartsWith(baseUrl) ? url.Substring(baseUrl.Length) : url);
            entry.Add("random", ConfigUrlList[i].random.ToString());
            urls.Add(null, entry);
        }

        JSONClass json = new JSONClass();
        json.Add("appVersion", AppVersion);
        json.Add("forceResVersion", ForceResVersion);
        json.Add("configUrls", urls);
        // Overwrites the saved file. No exception is caught here, so a failed write reaches the
        // caller.
        File.WriteAllText(PathUtil.GetConfigPath() + FILE_NAME, json.ToString());
        Debuger.Log("保存本地配置 资源版本", ForceResVersion);
    }
}
