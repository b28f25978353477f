/*
 * An inspector-filled table that lets code find Transforms on a prefab by string key instead of by
 * hierarchy path. Keys are compared after trimming both sides, and success is reported through
 * bGet.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class ComponentBridge : MonoBehaviour
{
    [Serializable]
    public class KeyTransform
    {
        public string m_Key;
        public Transform m_Transform;
    }
    public List<KeyTransform> m_ListTransform = new List<KeyTransform>();
    public void GetTransform(string key, out Transform tran, out bool bGet)
    {
        tran = null;
        bGet = false;

        if (string.IsNullOrEmpty(key))
        {
            bGet = false;
            return;
        }

        if (m_ListTransform == null) {
            bGet = false;
            return;
        }

        key = key.Trim();

        int nCount = m_ListTransform.Count;
        for (int i = 0; i < nCount; i++)
        {
            KeyTransform kv = m_ListTransform[i];
            string keyTemp = kv.m_Key;

            // The first entry with a matching trimmed key and a non-null Transform wins. A match
            // with a null Transform is skipped and the search goes on, so a later duplicate key
            // can still succeed.
            if (!string.IsNullOrEmpty(keyTemp) && keyTemp.Trim() == key)
            {
                if (kv.m_Transform == null)
                {
                    bGet = false;
                }
                else
                {
                    tran = kv.m_Transform;
                    bGet = true;
                    return;
                }
            }
        }
        bGet = false;
    }
}
