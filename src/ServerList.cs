/*
 * Downloads the server list through WWWLoader and keeps the bytes as UTF-8 text for
 * GetServerListContent. After each load that sets Loaded, it runs the base class callback and
 * raises OnServerListDownloaded.
 */
using UnityEngine;
using System;

/// <summary>
/// 服务器列表
/// </summary>
public class ServerList : BaseDownloader
{
    private static ServerList instance;
    public static ServerList Singleton
    {
        get
        {
            if (instance == null) {
                instance = new ServerList();
            }

            return instance;
        }
    }

    private string content;

    public ServerList() {

    }

    public override void Download() {
        WWWLoader.Singleton.Download(getDownloadUrl(), onLoadCmp, onLoadUpdate, DateTime.Now.Ticks.ToString(), false, int.MaxValue);
    }

    protected override void onLoadCmp(string path, byte[] data) {
        base.onLoadCmp(path, data);
        // Nothing is stored, called or dispatched unless Loaded is true after the base handler has
        // run.
        if (!Loaded) {
            return;
        }

        // On null data the previous content is kept, but the callback and the event still fire.
        if (data != null) {
            content = System.Text.Encoding.UTF8.GetString(data);
        }

        if (mCallback != null) {
            mCallback();
        }

        Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.OnServerListDownloaded, null);
    }

    public string GetServerListContent() {
        return content;
    }

}
