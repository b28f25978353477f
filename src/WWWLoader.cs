/*
 * Queues byte downloads, runs up to five at once from one coroutine, can serve repeat requests
 * from an in-memory cache and can check MD5 hashes. Download inserts a task by priority and starts
 * the coroutine when none is running. Each frame the loop moves waiting tasks into flight,
 * collects finished ones, validates them, fills the cache and fires the callbacks. The running
 * flag is reset in the loop's finally block, and that is what lets a later Download start a new
 * loop once the old one has ended.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// 下载器
/// 请求按优先级排队 (大的先下, 同级先到先下), 同时最多 MAX_LOADING 个; 回调 (path = 请求的地址) 在主线程,
/// 失败时 data 为 null. 由 CoroutineManager 上的一个协程驱动, ReleaseCoroutine 之后在空闲时结束.
/// </summary>
public class WWWLoader
{
    private const int MAX_LOADING = 5;

    /// <summary>
    /// One request; www stays null until the task leaves the wait list and starts loading.
    /// </summary>
    private class LoadTask
    {
        public string url;
        public Action<string, byte[]> callback;
        public Action<string, float> updateCallback;
        public string key;
        public bool checkMd5;
        public int priority;
        public WWW www;
    }

    private static WWWLoader instance;

    public static WWWLoader Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new WWWLoader();
            }

            return instance;
        }
    }

    /// <summary>
    /// 为 true 时, 带 key 的下载结果按 地址+key 留在内存, 再次请求直接返回
    /// </summary>
    public bool UseCache { get; set; }

    private List<LoadTask> waitList = new List<LoadTask>();

    private List<LoadTask> loadingList = new List<LoadTask>();

    private Dictionary<string, byte[]> cache = new Dictionary<string, byte[]>();

    private bool running = false;

    private bool release = false;

    /// <summary>
    /// key 为文件 md5 或版本号; checkMd5 为 true 且 key 不为空时, 数据的 md5 不符算失败
    /// </summary>
    public void Download(string url, Action<string, byte[]> callback, Action<string, float> updateCallback = null, string key = null, bool checkMd5 = false, int priority = 0)
    {
        LoadTask task = new LoadTask()
        {
            url = url,
            callback = callback,
            updateCallback = updateCallback,
            key = key,
            checkMd5 = checkMd5,
            priority = priority
        };

        // Inserts before the first task with strictly lower priority, so equal priorities keep
        // arrival order: for queued 5,3,3, a new 3 goes last and a new 4 goes between 5 and the
        // first 3.
        int index = waitList.FindIndex(t => t.priority < priority);
        if (index < 0)
        {
            waitList.Add(task);
        }
        else
        {
            waitList.Insert(index, task);
        }

        // A new request cancels a pending release, so the running loop also serves it and does not
        // stop.
        release = false;
        if (!running)
        {
            running = true;
            CoroutineManager.Singleton.startCoroutine(loop());
        }
    }

    /// <summary>
    /// 不打断正在下载的请求, 全部完成后结束协程
    /// </summary>
    public void ReleaseCoroutine()
    {
        release = true;
    }

    private IEnumerator loop()
    {
        try
        {
            // Without a release the loop idles one frame at a time even with nothing to do; after
            // a release it ends once both lists are empty.
            while (!release || waitList.Count > 0 || loadingList.Count > 0)
            {
                while (loadingList.Count < MAX_LOADING && waitList.Count > 0)
                {
                    LoadTask task = waitList[0];
                    waitList.RemoveAt(0);
                    // A cache hit completes at once without taking a loading slot, and the inner
                    // loop moves on to the next waiting task in the same frame.
                    if (UseCache && !string.IsNullOrEmpty(task.key) && cache.ContainsKey(task.url + "#" + task.key))
                    {
                        finish(task, cache[task.url + "#" + task.key]);
                        continue;
                    }
                    task.www = new WWW(task.url);
                    loadingList.Add(task);
                }

                // Iterates over a copy because finished tasks are removed from loadingList inside
                // this loop.
                LoadTask[] list = loadingList.ToArray();
                for (int i = 0; i < list.Length; i++)
                {
                    WWW www = list[i].www;
                    if (www.keepWaiting)
                    {
                        continue;
                    }
                    loadingList.Remove(list[i]);

                    byte[] data = www.error == null ? www.bytes : null;
                    // The key is lower-cased before the comparison with the lower-case hex digest,
                    // so an upper-case md5 key still matches; a mismatch turns a successful load
                    // into a failure with null data.
                    if (data != null && list[i].checkMd5 && !string.IsNullOrEmpty(list[i].key) && getMd5(data) != list[i].key.ToLower())
                    {
                        Debuger.Err("md5校验失败", list[i].url);
                        data = null;
                    }
                    else if (data == null)
                    {
                        Debuger.Err("下载失败", list[i].url, www.error);
                    }

                    // Only non-null data that passed any check is cached, under url + "#" + key,
                    // so a failed load goes back to the network on the next request.
                    if (data != null && UseCache && !string.IsNullOrEmpty(list[i].key))
                    {
                        cache[list[i].url + "#" + list[i].key] = data;
                    }
                    finish(list[i], data);
                }

                yield return null;
            }
        }
        finally
        {
            // Also runs when a callback throws out of the loop, so running is reset and the next
            // Download can start a new loop.
            running = false;
        }
    }

    private void finish(LoadTask task, byte[] data)
    {
        // Progress 1 is reported only on success; a failure reaches the main callback with null
        // data and no final progress call.
        if (data != null && task.updateCallback != null)
        {
            task.updateCallback(task.url, 1f);
        }
        if (task.callback != null)
        {
            task.callback(task.url, data);
        }
    }

    private static string getMd5(byte[] data)
    {
        using (MD5 md5 = MD5.Create())
        {
            // Lower-case hex without dashes, 32 characters, the form that the key is compared
            // against.
            return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "").ToLower();
        }
    }
}
