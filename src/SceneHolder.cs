/*
 * Keeps per-scene-tag lighting, fog, ambient and streamed-object setup and applies one holder at a
 * time. Each instance registers in the static holderMap under its tag on Awake; setTag releases
 * the current holder's resources, picks the matching holder and calls resetScene. resetScene
 * toggles objects, applies ambient and fog, builds a CullingGroup that loads dynamic items through
 * Tower.Resource when they become visible, and requests lightmap textures. Once all arrive,
 * resetLightMapSetting installs lightmaps, binds renderers, combines meshes and dispatches
 * MapLoaded_Event. ChangeTagTemporarily and ResetCurrentScene share static state so a temporary
 * tag can be undone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SceneHolder : MonoBehaviour {
	public bool autoSet = false;
    public GameObject[] enableObjs;
    public GameObject[] disableObjs;
    public DynamicItem[] dynamicItems;
    /// <summary>
    /// Key in holderMap. Declared here, it hides the inherited Component.tag, so every .tag in this
    /// class reads this string, not the Unity tag.
    /// </summary>
    public string tag = string.Empty;

    /// <summary>
    /// Lighting values written into LightmapSettings and RenderSettings by resetAmbientSource and
    /// resetFog each time this holder becomes current.
    /// </summary>
    public LightmapsMode lmMode;

    /// <summary>
    /// Lightmap texture resource names in triples per lightmap: color, direction, shadow mask; an
    /// empty name leaves that texture null.
    /// </summary>
    public string[] lightMapTexArr;
    public LightMapInfo[] lightMapRenderArr;

    public bool fog;
    public FogMode fogMode;
    public Color fogColor;
    public float fogDensity;
    public float fogStartDistance;
    public float fogEndDistance;

    public UnityEngine.Rendering.AmbientMode ambientMode;
    public Color ambientSkyColor;
    public Color ambientEquatorColor;
    public Color ambientGroundColor;
    public Color ambientLight;
    public float ambientIntensity;

    [Serializable]
    public class LightMapInfo
    {
        public Renderer render;
        public int lightMapIdx;
        public Vector4 lightMapScaleOffset;
    }

    /// <summary>
    /// A streamed object: only bounds and the resource name item are serialized; loaded, showing
    /// and obj are runtime state.
    /// </summary>
    [Serializable]
    public class DynamicItem
    {
        [NonSerialized]
        public bool loaded = false;

        [NonSerialized]
        public bool showing = false;

        [NonSerialized]
        public GameObject obj;

        public Bounds bounds;
        public string item;

    }

    CullingGroup culling;
    Dictionary<string, DynamicItem> dynamicMap = new Dictionary<string, DynamicItem>();

    /// <summary>
    /// evt.index is a sphere index, and resetScene builds the spheres in dynamicItems order, so it
    /// selects the matching item.
    /// </summary>
    void OnCullingChange(CullingGroupEvent evt)
    {
        if (dynamicItems == null || dynamicItems.Length <= evt.index)
        {
            return;
        }
        DynamicItem cur = dynamicItems[evt.index];
        if (evt.hasBecomeVisible)
        {
            cur.showing = true;
            if (cur.obj)
            {
                cur.obj.SetActive(true);
            }
            else
            {
                if (!cur.loaded)
                {
                    // The current map id travels in the request param so _LoadMapChecker can
                    // reject the load if the map changes before it finishes.
                    m_mapId = Tower.CMap.GetInstance().GetMapID();
                    Tower.IntParam param = new Tower.IntParam();
                    param.value = m_mapId;
                    Tower.Resource.Singleton.Request(cur.item, _OnItemLoaded, _LoadMapChecker, param);
                }
            }
        }
        else if (evt.hasBecomeInvisible)
        {
            // showing is kept even while loading: _OnItemLoaded activates a newly loaded object
            // only if it is still marked showing.
            cur.showing = false;

            if (cur.obj)
            {
                cur.obj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns false when the map id captured at request time no longer matches or this holder is
    /// no longer current; a non-null param is handed to CClassCacheManager.Delete once its value is
    /// read.
    /// </summary>
    bool _LoadMapChecker(Tower.IParam p)
    {
        Tower.IntParam param = p as Tower.IntParam;
        if (param == null) { return false; }
        int mapID = param.value;
        Tower.CClassCacheManager.Delete(param);
        if (mapID != Tower.CMap.GetInstance().GetMapID() || currentHolder != this)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Callbacks for a holder that is not current, for names not in dynamicMap, or for items
    /// already loaded are ignored.
    /// </summary>
    void _OnItemLoaded(string res)
    {
        if (currentHolder != this)
            return;
        //检查下
        if (!dynamicMap.ContainsKey(res))
        {
            return;
        }
        DynamicItem item = dynamicMap[res];
        if (item.loaded)
        {
            return;
        }
        UnityEngine.Object obj = Tower.Resource.Singleton.GetLoadedObj(res);

        GameObject gobj = obj as GameObject;
        if (gobj != null)
        {
            gobj.SetActive(dynamicMap[res].showing);
        }
        // loaded is set even when the result is not a GameObject, leaving obj null.
        dynamicMap[res].loaded = true;
        dynamicMap[res].obj = gobj;
    }

    /// <summary>
    /// Live holders by tag; a later holder with the same tag replaces the earlier entry.
    /// </summary>
    static Dictionary<string, SceneHolder> holderMap = new Dictionary<string, SceneHolder>();

    void Awake()
    {
        holderMap[tag] = this;
        if (autoSet)
        {
            // Goes through ResetCurrentScene, so while a temporary tag is active this only records
            // the tag for later.
            ResetCurrentScene(tag);
        }
    }

    void resetScene()
    {
        if (dynamicItems != null && dynamicItems.Length > 0)
        {
            culling = new CullingGroup();
            BoundingSphere[] ss = new BoundingSphere[dynamicItems.Length];
            for (int i = 0; i < dynamicItems.Length; i++)
            {
                Vector3 size = dynamicItems[i].bounds.size;
                // Sphere radius is half the largest box side: bounds size (4, 2, 6) gives radius
                // 3.
                float volume = Mathf.Max(size.x, size.y, size.z);
                BoundingSphere b = new BoundingSphere(dynamicItems[i].bounds.center, volume / 2.0f);
                ss[i] = b;
            }
            culling.SetBoundingSpheres(ss);
            culling.onStateChanged = OnCullingChange;
            culling.targetCamera = Tower.CGameCameraCtl.GetInstance().GetComCamera();
        }
        if (enableObjs != null)
        {
            for (int i = 0; i < enableObjs.Length; i++)
            {
                if (enableObjs[i])
                {
                    enableObjs[i].SetActive(true);
                }
            }
        }
        if (disableObjs != null)
        {
            for (int i = 0; i < disableObjs.Length; i++)
            {
                if (disableObjs[i])
                {
                    disableObjs[i].SetActive(false);
                }
            }

        }
        // Filled once per holder and reused on later activations; a repeated item name keeps the
        // last DynamicItem.
        if (dynamicMap.Count == 0)
        {
            for (int i = 0; i < dynamicItems.Length; i++)
            {
                dynamicMap[dynamicItems[i].item] = dynamicItems[i];
            }
        }
        // Ambient and fog apply at once; lightmaps follow when the loads requested by
        // askLightTextures complete.
        resetAmbientSource();
        askLightTextures();
        resetFog();
    }

    void resetAmbientSource()
    {
        LightmapSettings.lightmapsMode = lmMode;
        RenderSettings.ambientMode = ambientMode;
        RenderSettings.ambientSkyColor = ambientSkyColor;
        RenderSettings.ambientEquatorColor = ambientEquatorColor;
        RenderSettings.ambientGroundColor = ambientGroundColor;
        RenderSettings.ambientLight = ambientLight;
        RenderSettings.ambientIntensity = ambientIntensity;
    }

    void resetFog()
    {
        RenderSettings.fog = fog;
        RenderSettings.fogMode = fogMode;
        RenderSettings.fogColor = fogColor;
        RenderSettings.fogDensity = fogDensity;
        RenderSettings.fogStartDistance = fogStartDistance;
        RenderSettings.fogEndDistance = fogEndDistance;

    }

    /// <summary>
    /// Runs after the requested textures have reported back, or at once when no names are given.
    /// Six names give two LightmapData: entries 0–2 and 3–5.
    /// </summary>
    void resetLightMapSetting()
    {
        if (lightMapTexArr == null)
        {
            return;
        }
        LightmapData[] arr = new LightmapData[lightMapTexArr.Length / 3];
        int arrIdx = 0;
        for (int i = 0; i < lightMapTexArr.Length; i += 3)
        {
            Texture2D texOfColor = null;
            Texture2D texOfDir = null;
            Texture2D texOfShadow = null;
            if (!string.IsNullOrEmpty(lightMapTexArr[i]))
            {                
                texOfColor = Tower.Resource.Singleton.LoadObjSync(lightMapTexArr[i]) as Texture2D;
            }
            if (!string.IsNullOrEmpty(lightMapTexArr[i + 1]))
            {
                
                texOfDir = Tower.Resource.Singleton.LoadObjSync(lightMapTexArr[i + 1]) as Texture2D;
            }
            if (!string.IsNullOrEmpty(lightMapTexArr[i + 2]))
            {

                texOfShadow = Tower.Resource.Singleton.LoadObjSync(lightMapTexArr[i + 2]) as Texture2D;
            }
            arr[arrIdx] = new LightmapData();
            arr[arrIdx].lightmapColor = texOfColor;
            arr[arrIdx].lightmapDir = texOfDir;
            arr[arrIdx].shadowMask = texOfShadow;
            
            arrIdx++;
        }
        LightmapSettings.lightmaps = arr;

        LightMapInfo info = null;
        for (int i = 0, max = lightMapRenderArr.Length; i < max; ++i)
        {
            info = lightMapRenderArr[i];
            if (info.render != null)
            {
                info.render.lightmapIndex = info.lightMapIdx;
                info.render.lightmapScaleOffset = info.lightMapScaleOffset;
            }
        }
        CombineGameObject();

        Tower.SeamlessMove[] seamlessMoveCom = FindObjectsOfType<Tower.SeamlessMove>();
        for (int i = 0; i < seamlessMoveCom.Length; i++)
        {
            if (seamlessMoveCom[i].doWhenStart)
            {
                Tower.SeamlessMove.StartMove(seamlessMoveCom[i].moveTag);
            }
        }

        // Dispatched here after lightmaps are installed; askLightTextures dispatches it itself
        // when lightMapTexArr is null.
        Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.MapLoaded_Event);
        
    }

    void CombineGameObject()
    {
        if (this != null && this.gameObject != null)
        {
            var ms = this.gameObject.GetComponentsInChildren<Tower.MeshComBiner>();
            for (int i = 0; i < ms.Length; i++)
            {
                // Filters are gathered before combining; UploadMeshData(true) then frees each
                // mesh's CPU copy, so scripts can no longer read it.
                var filters = ms[i].GetComponentsInChildren<MeshFilter>();
                StaticBatchingUtility.Combine(ms[i].gameObject);
                for (int j = 0; j < filters.Length; j++)
                {
                    if (filters[j].sharedMesh != null)
                    {
                        filters[j].sharedMesh.UploadMeshData(true);
                    }
                }
            }
        }
    }

    int lightNum;
    int lightLoaded;
    /// <summary>
    /// Counts non-empty names into lightNum and requests each; lightCB applies lightmaps after that
    /// many callbacks. Two triples with four names set lightNum to 4.
    /// </summary>
    void askLightTextures()
    {
        if (lightMapTexArr == null)
        {
            Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.MapLoaded_Event);
            return;
        }
        lightNum = 0;
        lightLoaded = 0;
        for (int i = 0; i < lightMapTexArr.Length; i++)
        {
            if (!string.IsNullOrEmpty(lightMapTexArr[i]))
            {
                ++lightNum;
            }
        }
        if (lightNum == 0)
        {
            resetLightMapSetting();
            return;
        }
        for (int i = 0; i < lightMapTexArr.Length; i++)
        {
            if (!string.IsNullOrEmpty(lightMapTexArr[i]))
            {
                Tower.Resource.Singleton.Request(lightMapTexArr[i], lightCB);
            }
        }
    }

    void lightCB(string res)
    {
        ++lightLoaded;
        // The final callback applies lightmaps only if this holder is still current; otherwise
        // nothing is applied.
        if (lightLoaded >= lightNum && currentHolder == this)
        {
            resetLightMapSetting();
        }
    }

    /// <summary>
    /// Releases what resetScene acquired; called only for the current holder, from setTag and
    /// OnDestroy.
    /// </summary>
    void returnResRefrence()
    {
        if (culling != null)
        {
            culling.Dispose();
            culling = null;
        }
        foreach (var dynamicItem in dynamicMap)
        {
            DynamicItem item = dynamicItem.Value;
            if (item.loaded)
            {
                item.loaded = false;
                item.showing = false;
                // Each loaded item's resource is passed to ReturnObj and GCObj, and loaded is
                // reset so a later activation loads it again.
                Tower.Resource.Singleton.ReturnObj(item.item);
                Tower.Resource.Singleton.GCObj(item.item);
            }
            // Runs for every entry, including items never loaded whose obj is null.
            DestroyImmediate(item.obj);
        }
       

       
        if (lightMapTexArr == null)
        {
            return;
        }
        int max = lightMapTexArr.Length;
        for (int i = 0; i < max; ++i)
        {
            // Skips empty names exactly as askLightTextures does, so each request is matched by
            // one return.
            if (!string.IsNullOrEmpty(lightMapTexArr[i]))
            {
                Tower.Resource.Singleton.ReturnObj(lightMapTexArr[i]);
                Tower.Resource.Singleton.GCObj(lightMapTexArr[i]);
            }
        }
    }

    void OnDestroy()
    {
        holderMap.Remove(tag);
        if (currentHolder == this)
        {
            currentHolder.returnResRefrence();
            currentHolder = null;
        }
    }

    /// <summary>
    /// The one applied holder; load callbacks compare against it to drop results that arrive after
    /// a switch.
    /// </summary>
    static SceneHolder currentHolder = null;
    int m_mapId;
    /// <summary>
    /// While temporariy is true, realTag names the tag to restore, valid only when hasReal is set.
    /// </summary>
    static bool temporariy = false;
    static string realTag;
    static bool hasReal =false;


    /// <summary>
    /// During a temporary tag this only records the request: ChangeTagTemporarily(false) applies it
    /// later.
    /// </summary>
    public static void ResetCurrentScene(string tag = null)
    {
        if (temporariy)
        {
            hasReal = true;
            realTag = tag;
        }
        else
        {
            hasReal = false;
            setTag(tag);
        }
    }

    /// <summary>
    /// Example: with A current, (true, "B") saves A and shows B; ResetCurrentScene("C") meanwhile
    /// replaces the saved tag; (false) then shows C.
    /// </summary>
    public static void ChangeTagTemporarily(bool changeOrBack, string tag = "")
    {
        if (changeOrBack)
        {
            if (currentHolder != null && !hasReal)
            {
                hasReal = true;
                realTag = currentHolder.tag;
            }
            temporariy = true;
            setTag(tag);
        }
        else
        {
            
            if (hasReal)
            {
                setTag(realTag);
            }
            hasReal = false;
            temporariy = false;
        }
    }

    static void setTag(string tag)
    {
        if (currentHolder != null)
        {
            // An empty tag keeps the current holder, as does its own tag.
            if (String.IsNullOrEmpty(tag) || tag == currentHolder.tag)
            {
                return;
            }
            currentHolder.returnResRefrence();
            currentHolder = null;
        }
        
        foreach (var holderKv in holderMap)
        {
            SceneHolder holder = holderKv.Value;
            // An empty tag takes the first holder enumerated.
            if (string.IsNullOrEmpty(tag) || tag == holder.tag)
            {
                currentHolder = holder;
                holder.resetScene();
                break;
            }
        }

        

        // Falling back to an empty tag selects some holder, because the map is non-empty and
        // currentHolder is now null, so the recursion stops after one level.
        if (currentHolder == null && holderMap.Count > 0)
        {
            Debuger.Err("配置错误 --------- 当前场景找不到光照信息标签 > " + tag + "强制设置为空");
            Debuger.Err("当前地图id > " + Tower.CMap.GetInstance().GetMapID());
            setTag(string.Empty);
        }
    }
}
