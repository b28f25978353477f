using System.Collections.Generic;
using Data.Containers;
using UnityEngine;

/// <summary>
/// Source of the config tables: table t_xxxBean is the resource "t_xxxBean.bytes", a TextAsset read
/// through ResManager; the reader returns it with ResManager.ReturnObj.
/// </summary>
public class ConfigManager
{
    public static ConfigManager Singleton
    {
        get
        {
            if (instance == null)
            {
                instance = new ConfigManager();
            }
            return instance;
        }
    }
    private static ConfigManager instance = null;

    // Resources of the tables read since the last LoadBean.
    private HashSet<string> loadedSet = new HashSet<string>();

    /// <summary>
    /// Called at start and again after the forced update: the tables read so far leave ResManager,
    /// so later reads take the files now on disk, updated ones included. Then loads the static
    /// config read before GameDataManager.loadAll: the global table.
    /// </summary>
    public void LoadBean()
    {
        foreach (string res in loadedSet)
        {
            ResManager.Singleton.GCObj(res);
        }
        loadedSet.Clear();
        GameDataManager.Instance.loadGlobal();
    }

    /// <summary>
    /// The bytes of table beanName, null when it is missing. Takes one reference on its resource.
    /// </summary>
    public byte[] GetData(string beanName)
    {
        string res = beanName + ".bytes";
        loadedSet.Add(res);
        TextAsset asset = ResManager.Singleton.LoadObjSync(res, null, typeof(TextAsset)) as TextAsset;
        if (asset == null)
        {
            return null;
        }
        return asset.bytes;
    }
}
