/*
 * Fetches the notice text from the download address that BaseDownloader provides, at the highest
 * queue priority. It stores the text as UTF-8, runs the stored callback and raises
 * OnNoticeDownloaded.
 */
using System;
/// <summary>
/// 公告
/// </summary>
public class Notice : BaseDownloader
{
    static Notice instance;
    public Notice()
    {

    }
    public static Notice Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new Notice();
            }

            return instance;
        }
    }

    public override void Download()
    {
        // The current tick count goes in the slot where InGameForceFileList passes an md5.
        WWWLoader.Singleton.Download(getDownloadUrl(), onLoadCmp, onLoadUpdate, DateTime.Now.Ticks.ToString(), false, int.MaxValue);
    }

    protected override void onLoadCmp(string path, byte[] data)
    {
        base.onLoadCmp(path, data);
        // Nothing further happens unless the base handling leaves Loaded true.
        if (!this.Loaded)
        {
            return;
        }

        // With null data, content keeps its earlier value, but the callback and the event still
        // fire.
        if (data != null)
        {
            content = System.Text.Encoding.UTF8.GetString(data);
        }

        if (mCallback != null)
        {
            mCallback();
        }
        Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.OnNoticeDownloaded);
    }

    public string content
    {
        get;
        private set;
    }

    public string GetNoticeContent()
    {
        return content;
    }
}
