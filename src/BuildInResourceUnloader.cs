/*
 * Copies the built-in asset bundles listed in the buildInResList JSON resource into the back
 * asset-bundle folder, reporting progress and completion through callbacks. The public entry point
 * only invokes its callback. The copy itself goes through unload, which fills unloadList, then
 * unloadFiles, which starts one WWWLoader download per entry, then onUnloadCmp, which writes each
 * download to disk and counts it. These steps share loadedNum, unloadList and the two stored
 * callbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using Tower;
using UnityEngine;

/// <summary>
/// 解压预置资源
/// </summary>
public class BuildInResourceUnloader
{
    /// <summary>
    /// Created on first access through Singleton and reused after that.
    /// </summary>
    private static BuildInResourceUnloader instance;
    private List<string> unloadList = new List<string>();
    private int loadedNum = 0;
    private bool unloadAllRes = false;

    private Action unloadCb = null;
    private Action<int, int> updateCb = null;

    public static BuildInResourceUnloader Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new BuildInResourceUnloader();
            }

            return instance;
        }
    }

    /// <summary>
    /// 空方法
    /// </summary>
    /// <param name="unloadAll"></param>
    /// <param name="callback"></param>
    /// <param name="updateCallback"></param>
    public void UnloadBuildInRes(bool unloadAll, Action callback, Action<int, int> updateCallback)
    {
        // Ignores unloadAll and updateCallback and leaves the stored callbacks unset; only
        // callback runs, synchronously.
        if (callback != null)
            callback();
    }

    /// <summary>
    /// 解压资源
    /// </summary>
    private void unload()
    {
        // Resources.Load takes a path without extension, so this yields "buildInResList".
        var buildInResJson0 = Path.GetFileNameWithoutExtension("buildInResList.json");
        var buildInResJson = Resources.Load<TextAsset>(buildInResJson0);
        if (buildInResJson != null)
        {
            var dict = JSONNode.Parse(buildInResJson.text) as JSONClass;
            if (dict != null)
            {
                unloadList.Clear();
                var it = dict.GetEnumerator();
                while (it.MoveNext())
                {
                    var file = (KeyValuePair<string, JSONNode>)it.Current;
                    // With unloadAllRes set, every key is queued; otherwise only keys whose file
                    // is not yet in the back folder are queued.
                    if (unloadAllRes)
                        unloadList.Add(PathUtil.GetWWWABBuildInPath(file.Key));
                    else
                    {
                        if (!File.Exists(PathUtil.GetBackABPath(file.Key)))
                            unloadList.Add(PathUtil.GetWWWABBuildInPath(file.Key));
                    }
                }
            }
        }
        unloadFiles();
    }

    private void unloadFiles()
    {
        loadedNum = 0;
        // With nothing queued, the completion callback runs at once and no progress is reported.
        if (unloadList.Count == 0)
        {
            if (unloadCb != null)
                unloadCb();
            return;
        }

        Debuger.Log("开始解压包资源");
        if (updateCb != null)
            updateCb(loadedNum, unloadList.Count);
        for (int i = 0; i < unloadList.Count; i++)
            WWWLoader.Singleton.Download(unloadList[i], onUnloadCmp);
    }

    private void onUnloadCmp(string path, byte[] data)
    {
        try
        {
            var fileName = Path.GetFileName(path);
            var serverPath = PathUtil.GetServerPath(PathUtil.GetBackABPath(), fileName);
            if (File.Exists(serverPath))
                File.Delete(serverPath);
            File.WriteAllBytes(serverPath, data);

            // For three queued files, progress reports (0,3), then (1,3), (2,3) and (3,3), and
            // completion fires after the third write.
            loadedNum++;
            if (updateCb != null)
                updateCb(loadedNum, unloadList.Count);

            if (loadedNum == unloadList.Count)
            {
                if (unloadCb != null)
                    unloadCb();
                Debuger.Log("解压包资源完毕");
            }
        }
        catch (Exception e)
        {
            Debuger.Err("写文件出错 BuildInResourceUnloader", path, e.Message);
            // The popup is given unloadFiles as its retry, which resets loadedNum to 0 and
            // downloads the whole list again.
            StartUpLuaBridge.Singleton.ShowWriteFileErrorPopup(unloadFiles, null);
        }
    }
}
