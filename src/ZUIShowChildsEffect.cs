/*
 * Sets the children of this object to a target active state, either all at once or one at a time
 * through a coroutine run by CoroutineManager. Children already in the target state are skipped.
 * An optional condition receives each remaining child with its index and decides whether it
 * changes. Starting a new pass stops any pass still running, and the callback runs once the pass
 * ends.
 */
using UnityEngine;
using System.Collections;
using System;

public class ZUIShowChildsEffect : MonoBehaviour
{
    long m_corId = -1;

    void Start()
    {
        // m_corId starts at -1 from its initializer; a pass started before Start keeps its id.
    }

    IEnumerator _ShowHideCor(bool show, float interval, Func<GameObject, int, bool> condition, Action callback)
    {
        int count = transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf == show)
            {
                continue;
            }
            if (condition == null || condition(child.gameObject, i))
            {
                child.gameObject.SetActive(show);
                // An interval of -1 means one child per frame; a positive value waits that many
                // seconds after each changed child, so skipped children cost no time.
                if (interval != -1)
                {
                    yield return new WaitForSeconds(interval);
                }
                else
                {
                    yield return null;
                }
            }
        }
        // Cleared before the callback, so a pass started from inside the callback keeps its own
        // id.
        m_corId = -1;
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// 异步方式一个个显示子节点
    /// </summary>
    /// <param name="condition">显示条件</param>
    public void ShowHideAsync(bool show, float interval, Func<GameObject, int,bool> condition, Action callback)
    {
        if (m_corId != -1)
        {
            CoroutineManager.Singleton.stopCoroutine(m_corId);
            m_corId = -1;
        }
        // Any interval of zero or below other than -1 applies every change synchronously, and the
        // callback runs before this call returns.
        if (interval <= 0 && interval != -1)
        {
            int count = transform.childCount;
            for (int i = 0; i < count; i++)
            {
                Transform child = transform.GetChild(i);
                if (child.gameObject.activeSelf == show)
                {
                    continue;
                }
                if (condition == null || condition(child.gameObject, i))
                {
                    child.gameObject.SetActive(show);
                }
            }
            if (callback != null)
            {
                callback();
            }
        }
        else
        {
            m_corId = CoroutineManager.Singleton.startCoroutine(_ShowHideCor(show, interval, condition, callback));
        }
    }

    void OnDestroy()
    {
        if (m_corId != -1)
        {
            CoroutineManager.Singleton.stopCoroutine(m_corId);
        }
    }
}
