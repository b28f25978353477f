/*
 * A lazily created singleton that builds a persistent UI root and tracks open windows by instance
 * name. The root holds an orthographic camera, a screen-space canvas scaled from a 960 by 640
 * reference, an event system, and one RectTransform per UILayer. Open loads a prefab from
 * Resources and registers the instance in windows. It then parents the instance under its layer
 * node, can make it that layer's single root, and calls BaseWindow.create. Windows close
 * themselves and call removeRef, which is how entries leave the dictionary. The other methods
 * close groups of windows, toggle the whole UI, and convert between screen, world and canvas
 * coordinates.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;

public class WindowManager
{
    #region 常量定义
    /// <summary>
    /// 设计宽度
    /// </summary>
    public const float ReferenceScreenWidth = 960;

    /// <summary>
    /// 设计高度
    /// </summary>
    public const float ReferenceScreenHeight = 640;
    #endregion

    // =============================================================
    private static WindowManager mSingleton;

    /// <summary>
    /// UI全局跟节点
    /// </summary>
    private GameObject globalUI;

    /// <summary>
    /// 各种层级对应的Transform
    /// </summary>
    private Dictionary<UILayer, Transform> layerMap = new Dictionary<UILayer, Transform>(new UILayerCompare());

    /// <summary>
    /// 各种层级唯一打开的窗口
    /// </summary>
    private Dictionary<UILayer, BaseWindow> layerRootMap = new Dictionary<UILayer, BaseWindow>(new UILayerCompare());

    /// <summary>
    /// 宽度缩放系数
    /// </summary>
    private float mScaleFactorW = -1f;

    /// <summary>
    /// 高度缩放系数
    /// </summary>
    private float mScaleFactorH = -1f;

    /// <summary>
    /// 正在打开了的窗口
    ///  key：窗口实例名字;value：窗口对象
    /// </summary>
    private Dictionary<string, BaseWindow> windows = new Dictionary<string, BaseWindow>();

    /// <summary>
    /// 临时用来做关闭窗口列表的
    /// </summary>
    private List<BaseWindow> toClearList = new List<BaseWindow>();

    // =============================================================
    public WindowManager()
    {}

    /// <summary>
    /// 获取窗口管理单例
    /// </summary>
    /// <value>
    /// The window manager.
    /// </value>
    public static WindowManager Singleton
    {
        // The first access builds the whole UI hierarchy through init; later accesses return the
        // same instance.
        get
        {
            if (mSingleton == null)
            {
                mSingleton = new WindowManager();
                mSingleton.init();
            }
            return mSingleton;
        }
    }

    /// <summary>
    /// UI摄像机
    /// </summary>
    /// <value>
    /// The UI camera.
    /// </value>
    public Camera UICamera { get; private set; }

    /// <summary>
    /// UI根节点的UICanvasScaler
    /// </summary>
    /// <value>
    /// The Canvas component.
    /// </value>
    public CanvasScaler canvasScaler{ get; private set; }

    /// <summary>
    /// 事件系统
    /// </summary>
    /// <value>
    /// The EventSystem.
    /// </value>
    public EventSystem eventSystem{ get; private set; }

    // ================================================================================
    private void init()
    {
        // Once the root exists a second call does nothing, so the layer maps are never rebuilt.
        if (globalUI != null)
        {
            return;
        }
        layerMap.Clear();
        layerRootMap.Clear();

        createUIRoot();
        calculatematchRatio();
        calculateScaleFactor();
    }

    private void createUIRoot()
    {
        // DontDestroyOnLoad keeps the root alive, so windows parented under it survive scene
        // loads.
        globalUI = new GameObject("[GlobalUI_Root]");
        UnityEngine.Object.DontDestroyOnLoad(globalUI);

        GameObject UICameraGo = new GameObject("UICamera");
        UICameraGo.transform.SetParent(globalUI.transform, false);
        UICamera = UICameraGo.AddComponent<Camera>();
        UICamera.hdr = false;
        UICamera.orthographicSize = 1;
        UICamera.orthographic = true;
        UICamera.useOcclusionCulling = true;
        UICamera.nearClipPlane = 0.3f;
        UICamera.farClipPlane = 30;
        UICamera.clearFlags = CameraClearFlags.Depth;
        // Clearing only depth lets the UI draw over whatever the scene cameras rendered.
        UICamera.cullingMask = LayerMask.GetMask("UI", "UI3D", "UIVFX");//除UI\UI3D\UIVFX层的游戏物体，一律不被UI摄像机渲染

        GameObject UICanvasGo = new GameObject("GlobalCanavs");
        UICanvasGo.transform.SetParent(globalUI.transform, false);
        UICanvasGo.layer = LayerMask.NameToLayer("UI");

        Canvas mCanavs = UICanvasGo.AddComponent<Canvas>();
        mCanavs.renderMode = RenderMode.ScreenSpaceCamera;
        mCanavs.worldCamera = UICamera;
        // The canvas sits 15 units in front of the camera, inside its 0.3 to 30 clip range.
        mCanavs.planeDistance = 15;

        canvasScaler = UICanvasGo.AddComponent<CanvasScaler>();
        canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        canvasScaler.referenceResolution = new Vector2(ReferenceScreenWidth, ReferenceScreenHeight);

        GraphicRaycaster mGraphicRaycaster = UICanvasGo.AddComponent<GraphicRaycaster>();

        GameObject eventSystem = new GameObject("EventSystem");
        eventSystem.transform.SetParent(globalUI.transform, false);
        this.eventSystem = eventSystem.AddComponent<EventSystem>();
        eventSystem.AddComponent<StandaloneInputModule>();//基础的触摸处理

        // Enum.GetValues yields layers in value order, so later layers become later siblings and
        // draw on top. None also gets a node.
        foreach (UILayer layer in Enum.GetValues(typeof(UILayer)))
        {
            GameObject layerGO = new GameObject(layer.ToString());
            layerGO.transform.SetParent(UICanvasGo.transform, false);
            RectTransform rt = layerGO.AddComponent<RectTransform>();
            layerGO.layer = LayerMask.NameToLayer("UI");

            // Stretched over the full canvas with zero size delta.
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.one;
            rt.sizeDelta = Vector2.zero;
            layerMap.Add(layer, layerGO.transform);
        }
    }

    /// <summary>计算适配系数</summary>
    private void calculatematchRatio()
    {
        // Example: 1920 by 1080 gives 1.78, so height is matched. 1024 by 768 gives 1.33, so width
        // is matched. Ratios from 1.4 to 1.5, such as 960 by 640 at 1.5, blend both.
        float adaptation = Screen.width / (float)Screen.height;

        if (adaptation > 1.5)//16:9和16:10.
        {
            canvasScaler.matchWidthOrHeight = 1.0f;
        } else if (adaptation < 1.4)
        {
            canvasScaler.matchWidthOrHeight = 0.0f;
        } else
        {
            canvasScaler.matchWidthOrHeight = 0.5f;
        }
    }

    private void calculateScaleFactor()
    {
        // Reference units per screen pixel on each axis. For example, a 1920-wide screen gives 960
        // / 1920 = 0.5.
        mScaleFactorW = ReferenceScreenWidth / Screen.width;
        mScaleFactorH = ReferenceScreenHeight / Screen.height;
    }

    // ================================================================================
     /// <summary>创建一个窗口对象</summary>
    /// <param name="resName">资源文件类型名字</param>
    /// <param name="insName">窗口实例名字</param>
    /// <param name="scriptName">窗口对应的lua脚本文件名字</param>
    /// <returns>窗口BaseWindow对象</returns>
    private T create<T>(string resName, string insName="", string scriptName = "") where T:BaseWindow
    {
        if (string.IsNullOrEmpty(insName))
        {
            insName = resName;
        }
        BaseWindow tWindow;
        windows.TryGetValue(insName, out tWindow);
        // A live instance with this name makes create log an error and return null rather than
        // build a second copy.
        if (tWindow != null)
        {
            Debuger.Err("已经存在同样实例名字的窗口，返回旧的窗口:" + insName);
            return null;
        }

        GameObject goRes = null;
        if (goRes == null)
        {
            // Prefabs are looked up under _Prefab/UI in a Resources folder by resource name, not
            // by instance name.
            goRes = Resources.Load<GameObject>("_Prefab/UI/" + resName);
        }

        if (goRes == null)
        {
            Debug.LogError(">>>不能找到窗口资源:" + resName);
            return null;
        }
        // From here on goRes is the instance, not the prefab asset.
        goRes = UnityEngine.Object.Instantiate<GameObject>(goRes);
        goRes.name = insName;
        T window = goRes.GetOrAddComponent<T>();
        WindowHolder holder = goRes.GetOrAddComponent<WindowHolder>();
        // The holder lets objects inside the window find it through WindowHolder.GetOwnerWindow.
        holder.Window = window;

        // Registered before the window's create runs, so its onOpen can already find itself
        // through GetWindow.
        windows[insName] = window;

        return window;
    }

    /// <summary>
    /// 获取名字为insName对应的窗口实例
    /// </summary>
    /// <returns>The window.</returns>
    /// <param name="insName">Ins name.</param>
    public BaseWindow GetWindow(string insName)
    {
        BaseWindow wi;
        windows.TryGetValue(insName, out wi);
        return wi;
    }

    /// <summary>
    /// 获取名字为insName对应的窗口实例
    /// </summary>
    /// <returns>The window.</returns>
    /// <param name="insName">Ins name.</param>
    public GameObject GetWindowObject(string insName)
    {
        BaseWindow wi;
        if( windows.TryGetValue(insName, out wi))
        {
            return wi.gameObject;
        }
        return null;
    }


    /// <summary>
    /// 给指定insName的windows窗口主动发送消息
    /// </summary>
    /// <param name="insName">Ins name.</param>
    /// <param name="msgId">message id</param>
    /// <param name="data">message data</param>
    public void SendMessage(string insName, int msgId, params object[] data)
    {
        BaseWindow wnd = GetWindow(insName);
        if (wnd != null)
        {
            wnd.OnRecieveMessage(msgId, data);
        }
        else
        {
            // Messages to unknown names are logged and dropped.
            Debuger.Wrn("无法发送消息，窗口不存在：", insName);
        }
    }

    ///<summary>打开一个窗口</summary>
    ///<param name="name">窗口资源类型名字</param>
    ///<param name="layer">所属层级</param>
    ///<param name="insName">窗口实例名字,默认是空字符串则用窗口的类型名字作为实例名字</param>
    ///<param name="asRoot">是否作为所属层级的根窗口</param>
    public void Open(string name, UILayer layer = UILayer.Popup, string insName = "", bool asRoot = false)
    {
        Open<BaseWindow>(name, layer, insName, asRoot, string.Empty);
    }

    ///<summary>打开一个窗口</summary>
    ///<param name="name">窗口资源类型名字</param>
    ///<param name="layer">所属层级</param>
    ///<param name="insName">窗口实例名字,默认是空字符串则用窗口的类型名字作为实例名字</param>
    ///<param name="asRoot">是否作为所属层级的根窗口</param>
    ///<param name="luaScriptName">窗口对应的lua脚本文件名字</param>
    ///<returns>窗口BaseWindow对象</returns>
    public T Open<T>(string name, UILayer layer = UILayer.Popup, string insName = "", bool asRoot = false, string luaScriptName="") where T:BaseWindow
    {
        // Example: a second Open("Bag") returns the first Bag window. Two bags open at once need
        // distinct insName values.
        if (string.IsNullOrEmpty(insName))
        {
            insName = name;
        }
        BaseWindow tWindow;
        windows.TryGetValue(insName, out tWindow);
        if (tWindow != null)
        {
            Debuger.Wrn("已经存在同样实例名字的窗口，返回旧的窗口:" + insName);
            return tWindow as T;
        }
        
        T window = create<T>(name, insName, luaScriptName);
        if (window == null)
        {
            return null;
        }
        Transform parent = null;
        layerMap.TryGetValue(layer, out parent);
        if (parent != null)
        {
            window.transform.SetParent(parent, false);
            if (asRoot)
            {
                // A layer keeps at most one root window: an open previous root is closed and
                // replaced by this one.
                if (layerRootMap.ContainsKey(layer))
                {
                    if (layerRootMap[layer] != null)
                    {
                        if (layerRootMap[layer].IsOpen)
                        {
                            Close(layerRootMap[layer].WinName);
                        }
                    }
                    layerRootMap.Remove(layer);
                }
                layerRootMap.Add(layer, window);
            }
        } else {
            // Without a layer node the window stays unparented but is still opened.
            Debuger.Err("对应层级的transform不存在:" + layer);
        }
        // Layer is set before create so onOpen sees it. OpenChild also reads it to put children on
        // the same layer.
        window.Layer = layer;
        window.create(insName);

        return window;
    }

    /// <summary>
    /// 关闭名字为insName的窗口
    /// </summary>
    /// <param name="insName">窗口实例名字</param>
    public void Close(string insName)
    {
        // Unknown names are ignored, including windows already closing, since BaseWindow.Close
        // unregisters first.
        if (windows.ContainsKey(insName) && windows[insName].IsOpen)
        {
            windows[insName].Close();
        }
    }

    /// <summary>
    /// 移除窗口的对象引用
    /// </summary>
    /// <param name="insName">窗口实例名字</param>
    internal void removeRef(string insName)
    {
        if (windows.ContainsKey(insName))
        {
            windows.Remove(insName);
        }
    }

    /// <summary>
    /// 显示或隐藏所有UI
    /// </summary>
    public void ToggleAllUI(bool value)
    {
        if (globalUI != null)
        {
            // Deactivates the whole root, camera and event system included, not just the windows.
            globalUI.SetActive(value);
        }
    }

    /// <summary>
    /// 关闭所有打开的窗口
    /// </summary>
    public void CloseAllExceptSpecialWindows()
    {
        // Windows are collected first because each Close removes entries from windows. An entry
        // closed earlier in the loop, such as a child closed by its parent's OnDestroy, is skipped
        // because Close checks the dictionary.
        toClearList.Clear();
        foreach (BaseWindow wi in windows.Values)
        {
            if (wi != null && wi.IsOpen)
            {
                toClearList.Add(wi);
            }
        }

        for (int cnt=0;cnt< toClearList.Count;++cnt)
        {
            Close(toClearList[cnt].WinName);
        }
    }

    /// <summary>
    /// 关闭除了指定的窗口
    /// </summary>
    public void CloseAllExcept(params string[] winds)
    {
        toClearList.Clear();
        // Compared with instance names exactly and case-sensitively.
        List<string> exceptList = new List<string>(winds);

        foreach (BaseWindow wi in windows.Values)
        {
            if (wi != null && wi.IsOpen && !exceptList.Contains(wi.WinName))
            {
                toClearList.Add(wi);
            }
        }

        for (int cnt = 0; cnt < toClearList.Count; ++cnt)
        {
            Close(toClearList[cnt].WinName);
        }
    }

    /// <summary>
    /// 关闭该layer上面的窗口
    /// </summary>
    public void CloseLayer(UILayer layer)
    {
        foreach (BaseWindow wi in windows.Values)
        {
            if (wi != null && wi.IsOpen)
            {
                // Matches on the Layer stored when the window opened, not on where its object now
                // sits in the hierarchy.
                if (wi.Layer == layer)
                {
                    Close(wi.WinName);
                }
            }
        }
    }

    /// <summary>
    /// 添加一个游戏对象到指定的层
    /// </summary>
    /// <param name="layer">指定UI层</param>
    /// <param name="obj">游戏对象</param>
    public void AddToLayer(UILayer layer, GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        if (layerMap.ContainsKey(layer) && layerMap[layer] != null)
        {
            // Parenting keeps the object's local position, rotation and scale rather than its
            // world position.
            obj.transform.SetParent(layerMap[layer], false);
        }
    }

    /// <summary>
    /// 某一个层上是否有窗口
    /// </summary>
    /// <returns><c>true</c> if has window layer the specified layer; otherwise, <c>false</c>.</returns>
    /// <param name="layer">Layer.</param>
    public bool HasWindowLayer(UILayer layer)
    {
        if (layerMap.ContainsKey(layer) && layerMap[layer] != null)
        {
            // Counts any child of the layer node, including objects added through AddToLayer, not
            // only managed windows.
            return layerMap[layer].childCount > 0;
        }
        return false;
    }

    // ================================================================================

    /// <summary>
    /// 屏幕坐标转化成UI的坐标
    /// </summary>
    public Vector2 ScreenToUIPoint(Vector2 pos)
    {
        // Recomputed on each call so a changed screen size is picked up; the scaler's match value
        // is not recomputed.
        calculateScaleFactor();

        // The origin moves to the screen centre, then pixels are scaled by the width and height
        // factors blended by matchWidthOrHeight. Example: at 1920 by 1080 the match is 1 and the
        // factor is 640/1080 ≈ 0.593, so pixel x 1920 maps to 960 × 0.593 ≈ 569.
        pos.x = (pos.x - Screen.width * 0.5f) * ((1.0f - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH);
        pos.y = (pos.y - Screen.height * 0.5f) * ((1.0f - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH);
        return pos;
    }

    /// <summary>
    /// UI的坐标转化成屏幕坐标
    /// </summary>
    public Vector2 UIPointToScreen(Vector2 pos)
    {
        calculateScaleFactor();

        // The inverse of ScreenToUIPoint: divides by the same blended factor, then moves the
        // origin back to the bottom-left corner.
        pos.x = pos.x / ((1.0f - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH) + Screen.width * 0.5f;
        pos.y = pos.y / ((1.0f - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH) + Screen.height * 0.5f;
        return pos;
    }

    /// <summary>
    /// 把3D世界坐标转化成UI坐标
    /// </summary>
    public Vector2 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        // Falls back to the main camera, and returns zero when there is none.
        if (camera == null)
        {
            camera = Camera.main;
        }
        if(camera==null)
        {
            return Vector2.zero;
        }

        calculateScaleFactor();

        // The screen position comes from the given camera and is then converted like
        // ScreenToUIPoint. Depth is dropped.
        Vector2 tPos = camera.WorldToScreenPoint(wPos);
        tPos.x = (tPos.x - Screen.width * 0.5f) * ((1.0f - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH);
        tPos.y = (tPos.y - Screen.height * 0.5f) * ((1.0f - canvasScaler.matchWidthOrHeight) * mScaleFactorW + canvasScaler.matchWidthOrHeight * mScaleFactorH);
        return tPos;
    }
}
