using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Loads resources (asset bundles named like them) through ABManager and keeps each one as a
/// reference-counted GameAsset, keyed by its name with spaces removed and lower-cased; callbacks
/// receive that key. Request only loads; GetLoadedObj and LoadObjSync take one reference each, which
/// ReturnObj hands back. A prefab is handed out as a clone, which RecycleObj keeps for reuse (the
/// cache) until ClearCache. GCObj, GCByName, GCByTime and GC unload what is unreferenced, not
/// cached and not const.
/// </summary>
public class ResManager
{
    public static ResManager Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new ResManager();
            }
            return instance;
        }
    }
    private static ResManager instance = null;

    /// <summary>
    /// GCByTime unloads what has not been referenced for this long (ms; chosen here).
    /// </summary>
    private const long gcTime = 60 * 1000;

    private Dictionary<string, GameAsset> assetMap = new Dictionary<string, GameAsset>();
    private Dictionary<string, ABLoadingTask> taskMap = new Dictionary<string, ABLoadingTask>();
    private HashSet<string> constSet = new HashSet<string>();
    // Recycled clones by resource.
    private Dictionary<string, List<GameObject>> cacheMap = new Dictionary<string, List<GameObject>>();
    // Resource of each clone handed out, by instance id.
    private Dictionary<int, string> cloneMap = new Dictionary<int, string>();
    private GameObject cacheRoot = null;

    public ResManager()
    {
    }

    #region 加载
    /// <summary>
    /// Loads res with its dependencies, then calls callback (at once when already loaded). Takes no
    /// reference.
    /// </summary>
    public void Request(string res, Action<string> callback, bool async = true)
    {
        if (string.IsNullOrEmpty(res))
        {
            Debuger.Err("ResManager.Request 资源名为空");
            return;
        }
        string name = normalize(res);
        ABLoadingTask task;
        if (taskMap.TryGetValue(name, out task))
        {
            task.AddFinishCallBack(callback, async);
            return;
        }
        if (assetMap.ContainsKey(name))
        {
            if (callback != null)
            {
                callback(name);
            }
            return;
        }
        // The task leaves taskMap before the callers' callbacks run, so they may request it again.
        Action<string> finish = onTaskFinished;
        finish += callback;
        task = new ABLoadingTask(name, onABLoaded, finish);
        taskMap.Add(name, task);
        task.Begin(async);
    }

    /// <summary>
    /// Request for a dependency; with addRef the dependency also takes a reference once loaded.
    /// </summary>
    public void RequestDep(string res, Action<string> callback, bool async, bool addRef)
    {
        if (!addRef)
        {
            Request(res, callback, async);
            return;
        }
        Request(res, (name) =>
        {
            GameAsset ga;
            if (assetMap.TryGetValue(name, out ga))
            {
                ga.AddRef();
            }
            if (callback != null)
            {
                callback(name);
            }
        }, async);
    }

    /// <summary>
    /// Request for Lua: func is called once with the key and then released.
    /// </summary>
    public void RequestLua(string res, LuaFunction func, bool async)
    {
        Request(res, (name) =>
        {
            if (func != null)
            {
                func.BeginPCall();
                func.Push(name);
                func.PCall();
                func.EndPCall();
                func.Dispose();
            }
        }, async);
    }

    /// <summary>
    /// Loads res synchronously and returns what GetLoadedObj gives (one reference taken).
    /// </summary>
    public Object LoadObjSync(string res, string realName = null, Type type = null)
    {
        if (string.IsNullOrEmpty(res))
        {
            return null;
        }
        Request(res, null, false);
        return GetLoadedObj(res, realName, type);
    }

    /// <summary>
    /// Takes one reference on a loaded res (even when nothing matches) and returns its asset named
    /// realName (its main asset when none) of exactly type (any when null). A prefab comes back as
    /// a clone, a recycled one first.
    /// </summary>
    public Object GetLoadedObj(string res, string realName = null, Type type = null)
    {
        if (string.IsNullOrEmpty(res))
        {
            return null;
        }
        string name = normalize(res);
        GameAsset ga;
        // Not loaded (a failed load was logged when it failed).
        if (!assetMap.TryGetValue(name, out ga))
        {
            return null;
        }
        ga.AddRef();
        Object obj;
        if (string.IsNullOrEmpty(realName) && (type == null || (ga.mainAsset != null && ga.mainAsset.GetType() == type)))
        {
            obj = ga.mainAsset;
        }
        else
        {
            obj = ga.GetAsset(string.IsNullOrEmpty(realName) ? name : realName, type) as Object;
        }
        GameObject prefab = obj as GameObject;
        if (prefab != null)
        {
            return getClone(name, prefab);
        }
        return obj;
    }

    public bool IsLoaded(string res)
    {
        if (string.IsNullOrEmpty(res))
        {
            return false;
        }
        string name = normalize(res);
        return assetMap.ContainsKey(name) && !taskMap.ContainsKey(name);
    }

    void onABLoaded(string res, AssetBundle ab)
    {
        ABLoadingTask task;
        // A second arrival of the same bundle (an async load overtaken by a sync one) is dropped.
        if (!taskMap.TryGetValue(res, out task) || task.gameAsset != null)
        {
            if (ab != null)
            {
                ab.Unload(true);
            }
            return;
        }
        Object[] objs = null;
        if (ab != null)
        {
            objs = ab.LoadAllAssets();
            ab.Unload(false);
        }
        GameAsset ga = new GameAsset(res, objs);
        if (ga.success)
        {
            assetMap[res] = ga;
        }
        else
        {
            Debuger.Err("资源加载失败：", res);
        }
        task.NotifyResLoaded(ga);
    }

    void onTaskFinished(string res)
    {
        taskMap.Remove(res);
    }
    #endregion

    #region 引用
    public void ReturnObj(string res)
    {
        if (string.IsNullOrEmpty(res))
        {
            return;
        }
        GameAsset ga;
        if (assetMap.TryGetValue(normalize(res), out ga))
        {
            ga.RemoveRef();
        }
    }

    /// <summary>
    /// A const res is never unloaded.
    /// </summary>
    public void AddConstRes(string res)
    {
        constSet.Add(normalize(res));
    }

    public void RemoveConstRes(string res)
    {
        constSet.Remove(normalize(res));
    }
    #endregion

    #region 缓存
    /// <summary>
    /// Keeps a clone handed out by GetLoadedObj (inactive) for reuse; any other GameObject is
    /// destroyed, other objects stay with their asset. The reference is not returned here.
    /// </summary>
    public void RecycleObj(Object obj)
    {
        GameObject go = obj as GameObject;
        if (go == null)
        {
            return;
        }
        string name;
        if (!cloneMap.TryGetValue(go.GetInstanceID(), out name) || !assetMap.ContainsKey(name))
        {
            cloneMap.Remove(go.GetInstanceID());
            Object.Destroy(go);
            return;
        }
        List<GameObject> list;
        if (!cacheMap.TryGetValue(name, out list))
        {
            list = new List<GameObject>();
            cacheMap.Add(name, list);
        }
        if (list.Contains(go))
        {
            return;
        }
        if (cacheRoot == null)
        {
            cacheRoot = new GameObject("[ResManager_Cache]");
            cacheRoot.SetActive(false);
            Object.DontDestroyOnLoad(cacheRoot);
        }
        go.SetActive(false);
        go.transform.SetParent(cacheRoot.transform, false);
        list.Add(go);
    }

    public bool HasCache(string res)
    {
        if (string.IsNullOrEmpty(res))
        {
            return false;
        }
        List<GameObject> list;
        return cacheMap.TryGetValue(normalize(res), out list) && list.Exists((go) => go != null);
    }

    /// <summary>
    /// Destroys recycled clones, keeping at most maxCache of each resource.
    /// </summary>
    public void ClearCache(int maxCache = 0)
    {
        foreach (var pair in cacheMap)
        {
            List<GameObject> list = pair.Value;
            list.RemoveAll((go) => go == null);
            while (list.Count > maxCache)
            {
                destroyClone(list[0]);
                list.RemoveAt(0);
            }
        }
    }

    GameObject getClone(string name, GameObject prefab)
    {
        List<GameObject> list;
        if (cacheMap.TryGetValue(name, out list))
        {
            while (list.Count > 0)
            {
                GameObject go = list[list.Count - 1];
                list.RemoveAt(list.Count - 1);
                if (go != null)
                {
                    go.transform.SetParent(null, false);
                    go.SetActive(true);
                    return go;
                }
            }
        }
        GameObject clone = Object.Instantiate(prefab);
        // Named like the asset, so the clone's name finds its resource again.
        clone.name = prefab.name;
        cloneMap[clone.GetInstanceID()] = name;
        return clone;
    }

    void destroyClone(GameObject go)
    {
        if (go != null)
        {
            cloneMap.Remove(go.GetInstanceID());
            Object.Destroy(go);
        }
    }
    #endregion

    #region 卸载
    /// <summary>
    /// Unloads res if nothing references it, and then its dependencies likewise.
    /// </summary>
    public void GCObj(string res)
    {
        if (string.IsNullOrEmpty(res))
        {
            return;
        }
        unload(normalize(res));
    }

    /// <summary>
    /// Unloads what may go among the resources whose name (checkBundle) or main asset's name
    /// (checkAsset) begins with name.
    /// </summary>
    public void GCByName(string name, bool checkBundle = true, bool checkAsset = true)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        string prefix = normalize(name);
        foreach (var pair in new List<KeyValuePair<string, GameAsset>>(assetMap))
        {
            Object main = pair.Value.mainAsset;
            if ((checkBundle && pair.Key.StartsWith(prefix, StringComparison.Ordinal))
                || (checkAsset && main != null && normalize(main.name).StartsWith(prefix, StringComparison.Ordinal)))
            {
                unload(pair.Key);
            }
        }
    }

    /// <summary>
    /// Unloads what may go among the resources not referenced within gcTime.
    /// </summary>
    public void GCByTime()
    {
        long now = DateTime.Now.Ticks / 10000;
        foreach (var pair in new List<KeyValuePair<string, GameAsset>>(assetMap))
        {
            if (now - pair.Value.lastRefTime > gcTime)
            {
                unload(pair.Key);
            }
        }
    }

    /// <summary>
    /// Unloads everything that may go, after clearing the cache when clearCache is set.
    /// </summary>
    public void GC(bool clearCache = false)
    {
        if (clearCache)
        {
            ClearCache();
        }
        // Unloading returns references on dependencies, which may let more go in another round.
        bool unloaded = true;
        while (unloaded)
        {
            unloaded = false;
            foreach (string name in new List<string>(assetMap.Keys))
            {
                if (unload(name))
                {
                    unloaded = true;
                }
            }
        }
    }

    bool unload(string name)
    {
        GameAsset ga;
        if (!assetMap.TryGetValue(name, out ga) || ga.refNum > 0 || constSet.Contains(name)
            || taskMap.ContainsKey(name) || HasCache(name))
        {
            return false;
        }
        // Removed first: unloading calls back into ReturnObj and GCObj for the dependencies.
        assetMap.Remove(name);
        cacheMap.Remove(name);
        // Clones still out refer to what is destroyed now, so they are not taken back later.
        foreach (var pair in new List<KeyValuePair<int, string>>(cloneMap))
        {
            if (pair.Value == name)
            {
                cloneMap.Remove(pair.Key);
            }
        }
        ga.Unload(true, true);
        return true;
    }

    public void DebugAllAssetRefNow()
    {
        Debuger.Log("ResManager 资源数:", assetMap.Count, "加载中:", taskMap.Count);
        foreach (var pair in assetMap)
        {
            List<GameObject> list;
            int cached = cacheMap.TryGetValue(pair.Key, out list) ? list.Count : 0;
            Debuger.Log(pair.Key, "ref:", pair.Value.refNum, "max:", pair.Value.refNumMax, "cache:", cached,
                constSet.Contains(pair.Key) ? "const" : string.Empty);
        }
    }
    #endregion

    static string normalize(string res)
    {
        return res.Replace(" ", string.Empty).ToLower();
    }
}
