/*
 * Changes the render queue of UI graphics and renderers by giving them a shared material copy for
 * each shader name and queue value, instead of editing the material in place. shaderQueueMap holds
 * those copies through weak references. A copy that nothing else uses can be collected and is
 * rebuilt when next needed. The GameObject overload applies the change to every Graphic and
 * Renderer in the object's hierarchy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class RenderQueueExtension
{
    static Dictionary<string, Dictionary<int, System.WeakReference>> shaderQueueMap =
        new Dictionary<string, Dictionary<int, System.WeakReference>>();

    public static void SetRenderQueue(this Graphic ui, int renderQueue)
    {
        // Returns when the queue already matches, so no copy is made for a change that does
        // nothing.
        if (null == ui || renderQueue == ui.material.renderQueue)
            return;
        addShader(renderQueue, ui.material);
        ui.material = shaderQueueMap[ui.material.shader.name][renderQueue].Target as Material;
    }

    public static void SetRenderQueue(this Renderer render, int renderQueue)
    {
        if (null == render || null == render.material || render.material.renderQueue == renderQueue)
            return;
        addShader(renderQueue, render.material);
        render.material = shaderQueueMap[render.material.shader.name][renderQueue].Target as Material;
    }

    public static void SetRenderQueue(this GameObject obj, int renderQueue)
    {
        if (null == obj)
            return;
        var arrUi = obj.GetComponentsInChildren<Graphic>();
        for (int i = 0, endi = arrUi.Length; i < endi; i++)
            SetRenderQueue(arrUi[i], renderQueue);
        var arrRender = obj.GetComponentsInChildren<Renderer>();
        for (int i = 0, endi = arrRender.Length; i < endi; i++)
            SetRenderQueue(arrRender[i], renderQueue);
    }

    /// <summary>
    /// Registers the source material under its own queue, then creates a copy at the requested
    /// queue if none exists or the earlier copy was collected. Example: a material with shader S at
    /// queue 3000, asked for 3100, leaves entries 3000 and 3100 under S. Later requests for S at
    /// 3100 reuse that copy.
    /// </summary>
    static void addShader(int renderQueue, Material mat)
    {
        var name = mat.shader.name;
        if (!shaderQueueMap.ContainsKey(name))
            shaderQueueMap.Add(name, new Dictionary<int, System.WeakReference>());

        var dict = shaderQueueMap[name];

        if (!dict.ContainsKey(mat.renderQueue))
            dict[mat.renderQueue] = new System.WeakReference(mat);

        if (!dict.ContainsKey(renderQueue) || (!dict[renderQueue].IsAlive))
        {
            // The shader and the properties set on the source material are copied to the new one.
            Material m = new Material(mat);
            m.renderQueue = renderQueue;
            dict[renderQueue] = new System.WeakReference(m);
        }
    }
}
