/*
 * A key/value store on a GameObject, plus one untyped Data slot, for passing values between
 * scripts that share the object. Get casts the stored object to T and returns default(T) for a
 * missing key. A stored value of another type makes the cast throw.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OralMessage : MonoBehaviour
{
    public object Data { get; set; }

    Dictionary<string, object> saverMap = new Dictionary<string, object>();

    public void AddOrSet(string key, object value)
    {
        if (saverMap.ContainsKey(key))
            saverMap[key] = value;
        else
            saverMap.Add(key, value);
    }

    public T Get<T>(string key)
    {
        if (saverMap.ContainsKey(key))
            return (T)saverMap[key];
        return default(T);
    }

    public void Clear()
    {
        Data = null;
        saverMap.Clear();
    }

    void OnDestroy()
    {
        saverMap.Clear();
    }
}
