/*
 * Wraps a Dictionary with helpers that do not throw on missing keys. add overwrites an existing
 * entry, get returns default(V) for an absent key, and remove ignores unknown keys. Container
 * exposes the same dictionary, so changes made through it are seen by every other member.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class MapCollection<K, V>
    where K : class
{

    protected Dictionary<K, V> mContainer;

    public MapCollection()
    {
        mContainer = new Dictionary<K, V>();
    }
    public void add(K key, V val)
    {
        if (mContainer.ContainsKey(key) == false)
        {
            mContainer.Add(key, val);
        }
        else
        {
            mContainer[key] = val;
        }
    }
    public bool ContainsKey(K key)
    {
        return mContainer.ContainsKey(key);
    }
    public bool ContainsValue(V val)
    {
        return mContainer.ContainsValue(val);
    }
    /// <summary>
    /// TryGetValue already leaves v as default(V) on a miss, so both return paths give default(V)
    /// for an absent key.
    /// </summary>
    public V get(K key)
    {
        V v = default(V);
        if (mContainer.TryGetValue(key, out v) == false)
        {
            return default(V);
        }
        return v;
    }
    public void remove(K key)
    {
        if (mContainer.ContainsKey(key))
        {
            mContainer.Remove(key);
        }
    }
    public Dictionary<K, V> Container
    {
        get
        {
            return mContainer;
        }
    }
    /// <summary>
    /// Returns 0 if a subclass has set mContainer to null. The constructor always creates it, so
    /// this class on its own never hits that case.
    /// </summary>
    public int Count
    {
        get
        {
            if (mContainer != null)
                return mContainer.Count;
            return 0;
        }
    }
    public void clear()
    {
        mContainer.Clear();
    }
    /// <summary>
    /// Walks the pairs through the non-generic enumerator, so each pair is boxed and then unboxed.
    /// The action must not add entries, or the enumerator throws.
    /// </summary>
    public void runAction(System.Action<System.Collections.Generic.KeyValuePair<K, V>> action)
    {
        IEnumerator it = mContainer.GetEnumerator();
        while (it.MoveNext())
        {

            KeyValuePair<K, V> de = (KeyValuePair<K, V>)it.Current;
            action(de);
        }
    }
    /// <summary>
    /// Uses the indexer, so an absent key is inserted just as add does.
    /// </summary>
    public void reset(K key, V val)
    {
        mContainer[key] = val;
    }

}
