/*
 * Base for the start-up downloaders. Reset stores the server version and clears Loaded.
 * CheckUpdate either calls back at once or runs the subclass's Download. The subclass's completion
 * handler calls onLoadCmp here first, so Loaded is set before it reads the data. Urls come from
 * weighted lists and are picked anew on each call.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 下载基类
/// 从按权重随机的地址下载一个文件; 子类实现 Download, 在 onLoadCmp 里先调基类再处理数据.
/// 下载失败时调 onLoadFail (启动流程里的子类弹无网络提示).
/// </summary>
public abstract class BaseDownloader
{
    /// <summary>
    /// Set by CheckUpdate and run by subclasses once their work ends; a null callback is skipped.
    /// </summary>
    protected Action mCallback;

    /// <summary>
    /// 服务器上的版本
    /// </summary>
    protected string mVersion;

    protected List<UrlEntry> mUrlList = new List<UrlEntry>();

    /// <summary>
    /// Set only by onLoadCmp, true when data arrived, and cleared by Reset.
    /// </summary>
    public bool Loaded
    {
        get;
        private set;
    }

    public abstract void Download();

    public void Reset(string version)
    {
        mVersion = version;
        Loaded = false;
    }

    public void SetUrlList(List<UrlEntry> list)
    {
        mUrlList = list != null ? list : new List<UrlEntry>();
    }

    /// <summary>
    /// 已下载过且不强制时直接回调
    /// </summary>
    public virtual void CheckUpdate(Action callback, bool force)
    {
        mCallback = callback;
        if (Loaded && !force)
        {
            if (mCallback != null)
            {
                mCallback();
            }
            return;
        }
        Download();
    }

    protected virtual void onLoadCmp(string path, byte[] data)
    {
        // A null byte array is the only failure signal; an empty array still counts as loaded.
        Loaded = data != null;
        if (!Loaded)
        {
            Debuger.Err("下载失败", GetType().Name, path);
            onLoadFail();
        }
        else
        {
            Debuger.Log("下载完成", GetType().Name, path, data.Length, "字节");
        }
    }

    protected virtual void onLoadUpdate(string path, float progress)
    {
    }

    protected virtual void onLoadFail()
    {
    }

    protected string getDownloadUrl()
    {
        return getDownloadUrl(mUrlList);
    }

    /// <summary>
    /// 根据权重随机返回一个下载地址
    /// </summary>
    protected string getDownloadUrl(List<UrlEntry> list)
    {
        // Example: weights 3 and 1 give all = 4 and randomNum in 0..3. The values 0, 1 and 2 fall
        // below the first running sum of 3, so the first url wins three times in four.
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
        // Reached when the list is empty or every weight is zero, because Range(0, 0) returns 0
        // and no running sum exceeds it.
        Debuger.Err("随机地址 没有随机到 >", GetType().Name, randomNum, all);
        if (list.Count > 0)
        {
            return list[0].url;
        }
        else
        {
            return string.Empty;
        }
    }
}
