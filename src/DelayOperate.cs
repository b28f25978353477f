/*
 * Starts timed show/hide operations on other objects each time this object is enabled, by adding
 * one Delay per valid entry to a static holder object. It cancels them on disable by destroying
 * those components. The holder is static, so every instance shares it, and all Delay components
 * live there rather than on this object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DelayOperate : MonoBehaviour 
{
    [Header("子节点用这个")]
    public Operate[] OperateArr;

    /// <summary>
    /// Created on first enable and recreated if it has been destroyed.
    /// </summary>
    private static GameObject delayObj;

    /// <summary>
    /// Delays started by this instance, so OnDisable removes only its own.
    /// </summary>
    private List<Delay> delays = new List<Delay>();

    [Serializable]
    public class Operate
    {
        [Header("延时销毁（大于0有效）")]
        public float recycleDelay;
        [Header("延时出现（大于0有效）")]
        public float spawnDelay;
        [Header("操作对象")]
        public GameObject obj;
    }

    /// <summary>
    /// Runs on every enable and adds new Delay components each time. Entries with neither delay
    /// above zero are skipped.
    /// </summary>
    void OnEnable()
    {
        if (OperateArr == null)
            return;

        if (delayObj == null)
            delayObj = new GameObject("delay_effects");

        foreach (Operate operate in OperateArr)
        {
            // An entry whose object is null is skipped too.
            if ((operate.spawnDelay > 0 || operate.recycleDelay > 0) && operate.obj != null)
            {
                Delay delay = delayObj.AddComponent<Delay>();
                delay.obj = operate.obj;
                delay.spawnDelay = operate.spawnDelay;
                delay.recycleDelay = operate.recycleDelay;
                delay.StartOperate();
                delays.Add(delay);
            }
        }
    }

    void OnDisable()
    {
        foreach (Delay delay in delays)
        {
            // A Delay that already finished has destroyed itself and compares equal to null here.
            if (delay != null)
                Destroy(delay);
        }
        // Cleared so the next enable starts a fresh list.
        delays.Clear();
    }

    // Use this for initialization
    void Start()
    {

    }
}
