/*
 * Wraps the objects loaded for one resource, indexes them by normalized name for lookup, counts
 * references, and destroys them on unload. The constructor must run first, since it fills the name
 * maps that GetAsset reads and Unload clears.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GameAsset
{
    #region 变量
    public string resName { get; private set; }
    public Object mainAsset { get; private set; }
    public AssetHolder holder { get; private set; }
    public int refNum { get; private set; }
    public bool success { get; private set; } = false;
    public int refNumMax { get; set; } = 0;
    public long lastRefTime { get; set; } = 0;
    public bool allDepLoaded { get; set; } = false;//依赖是否也已全部加载
    Object[] allAssets = null;
    Dictionary<string, Object> assetsMap1 = new Dictionary<string, Object>();
    Dictionary<string, Object> assetsMap2 = new Dictionary<string, Object>();
    #endregion
    
    #region 构造函数
    public GameAsset(string resourceName, Object[] objs)
    {
        allAssets = objs;
        resName = resourceName;
        if (objs == null || objs.Length == 0)
        {
            success = false;
        }
        else
        {
            success = true;
            Object tempObj = null;
            string tempName = null;
            for (int i = 0; i < objs.Length; i++)
            {
                tempObj = objs[i];

                // If several AssetHolder objects are present, the last one in the array is kept.
                if (tempObj is AssetHolder)
                {
                    holder = tempObj as AssetHolder;
                }

                //名称重命名
                builder.Clear();
                builder.Append(tempObj.name);
                builder.Replace(" ", string.Empty);
                tempName = builder.ToString().ToLower();

                //主资源
                if (mainAsset == null && tempName==resName)
                {
                    mainAsset = tempObj;
                }
                // Two maps let two objects share one normalized name, such as two assets of
                // different types. A third object with that name is logged and is not indexed.
                if (!assetsMap1.ContainsKey(tempName))
                {
                    assetsMap1.Add(tempName, tempObj);
                }
                else if (!assetsMap2.ContainsKey(tempName))
                {
                    assetsMap2.Add(tempName, tempObj);
                }
                else
                {
                    Debuger.Wrn("ab内多个资源同名", tempName);
                }
            }
        }

        // With no holder there are no recorded dependencies, so the asset counts as fully loaded.
        if(holder==null)
        {
            allDepLoaded = true;
        }
    }
    #endregion

    #region 资源的获取
    private static StringBuilder builder = new StringBuilder(128);
    /// <summary>
    /// Caches the normalized form of every distinct name ever requested, across all instances. For
    /// example, "Main Tex" maps to "maintex".
    /// </summary>
    private static Dictionary<string, string> assetNameMap = new Dictionary<string, string>();
    public object GetAsset(string name, System.Type type)
    {
        if (allAssets == null)
        {
            return null;
        }

        if (!assetNameMap.ContainsKey(name))
        {
            assetNameMap.Add(name, string.Empty);
            builder.Clear();
            builder.Append(name);
            builder.Replace(" ", string.Empty);
            assetNameMap[name] = builder.ToString().ToLower();
        }
        name = assetNameMap[name];

        if (assetsMap1.ContainsKey(name))
        {
            // The type must match the exact runtime type, so asking for a base type finds nothing.
            if (type == null || type == assetsMap1[name].GetType())
            {
                return assetsMap1[name];
            }
        }
        if (assetsMap2.ContainsKey(name))
        {
            if (type == null || type == assetsMap2[name].GetType())
            {
                return assetsMap2[name];
            }
        }
        Debuger.Err(resName + " 中不存在资源：" + name + (type == null ? string.Empty : " >> 类型：" + type.Name));
        return null;
    }
    #endregion

    #region 引用计数
    public void AddRef(bool dep = true)
    {
        refNum++;
        refNumMax = Mathf.Max(refNumMax, refNum);
        // Ticks are 100-nanosecond units, so dividing by 10000 gives milliseconds.
        lastRefTime = System.DateTime.Now.Ticks / 10000;
    }

    public void RemoveRef(bool dep = true)
    {
        // Has no floor at zero, and Unload treats any count of zero or below as free.
        refNum--;
    }
    #endregion

    #region 卸载
    /// <summary>
    /// Returns true only when it actually unloads. Passing false for checkRef forces the unload
    /// whatever the count is.
    /// </summary>
    public bool Unload(bool checkRef = true, bool unloadDep = false)
    { 
        if (!checkRef || refNum <= 0)
        {
            if (holder != null && holder.holdList != null)
            {
                var holds = holder.holdList;
                int holdCount = holder.holdList.Count;
                for(int i=0;i<holdCount;i++)
                {
                    if (holds[i].type != AssetRevertType.ShaderProperty) //shader属性可以复用 不需要unload
                    {
                        // Assumes that every entry other than ShaderProperty has at least one
                        // parameter.
                        ResManager.Singleton.ReturnObj(holds[i].paramList[0]);
                        if (unloadDep)
                        {
                            ResManager.Singleton.GCObj(holds[i].paramList[0]);
                        }
                    }  
                }
            }
            if (allAssets != null)
            {
                int len = allAssets.Length;
                for(int i=0;i<len;i++)
                {
                    Object.DestroyImmediate(allAssets[i], true);
                }
                // Clearing the array makes later GetAsset calls return null and makes a second
                // Unload skip this destroy loop.
                allAssets = null;
            }
            assetsMap1.Clear();
            assetsMap2.Clear();
            return true;
        }
        return false;
    }
    #endregion
}
