/*
 * Static shortcuts that hand typed config lookups, one row by key or every row of a BaseBin type,
 * to GameDataManager.Instance.
 */
using UnityEngine;
using System.Collections.Generic;
using Data.Containers;  

public class ConfigBean
{
	public ConfigBean()
    {
	}

    static public T getBean<T, K>(K id) where T : BaseBin
    {
        return GameDataManager.Instance.GetBin<T, K>(id);
    }

    static public List<T> getAllBean<T>() where T : BaseBin
    {
        return GameDataManager.Instance.GetBinList<T>();
    }
}
