using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 协程宿主 (GameLauncher 上的组件): 为不是 MonoBehaviour 的代码启动协程和延时调用, 以 id 停止.
/// </summary>
public class CoroutineManager : MonoBehaviour
{
    public static CoroutineManager Singleton { get; private set; }

    private long m_nextId = 0;
    private Dictionary<long, Coroutine> m_running = new Dictionary<long, Coroutine>();

    void Awake()
    {
        Singleton = this;
    }

    /// <summary>
    /// sec 秒后调用 callback; 返回的 id 可交给 stopCoroutine 取消.
    /// </summary>
    public long delayedCall(float sec, Action callback)
    {
        return startCoroutine(_Delay(sec, callback));
    }

    public long startCoroutine(IEnumerator routine)
    {
        long id = ++m_nextId;
        m_running[id] = null;
        Coroutine co = StartCoroutine(_Run(id, routine));
        // 协程可能在 StartCoroutine 内就已结束并移除了 id
        if (m_running.ContainsKey(id)) m_running[id] = co;
        return id;
    }

    /// <summary>
    /// 停止 id 对应的协程; 已结束或未知的 id 不做处理.
    /// </summary>
    public void stopCoroutine(long id)
    {
        Coroutine co;
        if (m_running.TryGetValue(id, out co))
        {
            m_running.Remove(id);
            if (co != null) StopCoroutine(co);
        }
    }

    // 逐步转交 routine 的 yield, 停止本协程即停止 (并释放) routine.
    private IEnumerator _Run(long id, IEnumerator routine)
    {
        using (routine as IDisposable)
            while (routine.MoveNext()) yield return routine.Current;
        m_running.Remove(id);
    }

    private IEnumerator _Delay(float sec, Action callback)
    {
        yield return new WaitForSeconds(sec);
        callback();
    }
}
