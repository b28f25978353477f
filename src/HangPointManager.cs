/*
 * Keeps per-type pools of UI hang-point objects under the global canvas and converts world
 * positions into canvas offsets for them. Load asks Tower.Resource for one template per type, and
 * each load callback stores that template, deactivated, in m_hangPointMap. Init then parents the
 * templates under the Effect node, adds the type's behaviour component to each template and
 * pre-clones m_num copies into its pool. CreateHangPoint takes an inactive clone (or makes a new
 * one), activates it and initialises it. Reset trims pools back toward m_num, Clear destroys all
 * clones, and UnLoad drops the map and returns the templates.
 */
using Debugger;
using JetBrains.Annotations;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HangPointManager
{

    private static HangPointManager m_instance = null;
    /// <summary>
    /// Creates the single instance on the first call; every later call returns that same object.
    /// </summary>
    public static HangPointManager GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = new HangPointManager();
        }
        return m_instance;
    }

    #region 挂点
    /// <summary>
    /// Parent of every template and clone. Init sets it and UnLoad clears it, and while it is null
    /// CreateHangPoint logs an error and does nothing.
    /// </summary>
    private GameObject m_rootObj;
    //成员
    private Dictionary<EHangPointType, HangPointData> m_hangPointMap = new Dictionary<EHangPointType, HangPointData>();//挂点加载map
    private CanvasScaler m_canvasScaler;
    /// <summary>
    /// Screen size is captured by calculateFix during Init. Before Init both values are 0, so
    /// WorldToScreenPoint does no centring.
    /// </summary>
    private int scrWid = 0;
    private int scrHei = 0;
    //ui缩放比例
    private float stuiPoint = 1.001f;

    public void Load()
    {
        LoadHangPoint();
    }

    /// <summary>
    /// Destroys every pooled clone and empties each list but keeps the templates and map entries,
    /// so a later Instantiate or FindUsable can refill the pools.
    /// </summary>
    public void Clear()
    {
        foreach (var item in m_hangPointMap.Keys)
        {
            for (int i = 0; i < m_hangPointMap[item].m_list.Count; i++)
            {
                Object.Destroy(m_hangPointMap[item].m_list[i]);
            }
            m_hangPointMap[item].m_list.Clear();
        }

    }
    /// <summary>
    /// Forgets the root and every pool entry and hands the template resources back by name. Clones
    /// are destroyed only by Clear or Reset, which can reach them only before this empties the map.
    /// </summary>
    public void UnLoad()
    {
        m_rootObj = null;
        m_hangPointMap.Clear();
        SingletonTemplate<Tower.Resource>.Singleton.ReturnObj("wnd_hangPoint");
        SingletonTemplate<Tower.Resource>.Singleton.ReturnObj("wnd_hangPoint_npc");
        SingletonTemplate<Tower.Resource>.Singleton.ReturnObj("Wnd_hangPoint_good");
        SingletonTemplate<Tower.Resource>.Singleton.ReturnObj("wnd_hangPoint_collection");
        SingletonTemplate<Tower.Resource>.Singleton.ReturnObj("Wnd_hangPoint_pet");
        SingletonTemplate<Tower.Resource>.Singleton.ReturnObj("Wnd_hangPoint_transfor");
        SingletonTemplate<Tower.Resource>.Singleton.ReturnObj("wnd_hangPoint_yb");
        SingletonTemplate<Tower.Resource>.Singleton.ReturnObj("wnd_hangPoint_tombstone");
    }

    /// <summary>
    /// Shrinks each pool toward its configured size. The excess is list count minus m_num, and only
    /// inactive clones are destroyed, so active ones stay even if some excess remains. Example:
    /// m_num 10 with 14 clones, 2 of them active, gives an excess of 4, so the first 4 inactive
    /// clones go and 10 remain.
    /// </summary>
    public void Reset()
    {
        foreach (var item in m_hangPointMap.Keys)
        {
            if (m_hangPointMap.ContainsKey(m_hangPointMap[item].m_type))
            {
                int count = m_hangPointMap[item].m_list.Count - m_hangPointMap[item].m_num;
                if (count > 0)
                {
                    for (int i = 0; i < m_hangPointMap[item].m_list.Count; i++)
                    {
                        if(!m_hangPointMap[item].m_list[i].gameObject.activeSelf)
                        {
                            count--;
                            Object.Destroy(m_hangPointMap[item].m_list[i]);
                            // Removing shifts later items down one place, so i is stepped back to
                            // check the item that moved into this index.
                            m_hangPointMap[item].m_list.RemoveAt(i);
                            i--;
                            if(count <= 0)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each type gets its own template and pre-created count, for example 20 player points but only
    /// 2 tombstones.
    /// </summary>
    private void LoadHangPoint()
    {
        Request("wnd_hangPoint", SetHangPointData(EHangPointType.Playe, 20));
        Request("Wnd_hangPoint_pet", SetHangPointData(EHangPointType.Pet, 10));
        Request("wnd_hangPoint_collection", SetHangPointData(EHangPointType.Collection, 10));
        Request("wnd_hangPoint_npc", SetHangPointData(EHangPointType.Npc, 10));
        Request("Wnd_hangPoint_good", SetHangPointData(EHangPointType.Good, 10));
        Request("wnd_hangPoint_yb", SetHangPointData(EHangPointType.Escort, 5));
        Request("wnd_hangPoint_transfor", SetHangPointData(EHangPointType.Transfor, 2));
        Request("wnd_hangPoint_tombstone", SetHangPointData(EHangPointType.Tombstone,2));
    }
    /// <summary>
    /// The callback ignores a type already in the map, so a repeated Load keeps the first template.
    /// The template is deactivated so that clones made from it start inactive, which FindUsable
    /// treats as free.
    /// </summary>
    private void Request(string resName, HangPointData data)
    {
        SingletonTemplate<Tower.Resource>.Singleton.Request(resName, (name) =>
        {
            if (!m_hangPointMap.ContainsKey(data.m_type))
            {
                data.m_rootObj = SingletonTemplate<Tower.Resource>.Singleton.GetLoadedObj(name, name, typeof(GameObject)) as GameObject;
                data.m_rootObj.gameObject.SetActive(false);
                m_hangPointMap.Add(data.m_type, data);
            }
        });
    }
    /// <summary>
    /// Needs the load callbacks to have run first: only types already in the map get a component
    /// and initial clones, so a template stored later is never set up here.
    /// </summary>
    public void Init()
    {
        m_rootObj = GameObject.Find("[GlobalUI_Root]/GlobalCanavs/Effect");
        m_canvasScaler = GameObject.Find("[GlobalUI_Root]/GlobalCanavs").GetComponent<CanvasScaler>();
        calculateFix();

        foreach (var item in m_hangPointMap.Keys)
        {
            //加载两个固定预制体--挂点偏移值一致
            m_hangPointMap[item].m_rootObj.transform.SetParent(m_rootObj.transform, false);

            // The component goes on the template, so every clone made afterwards, here or in
            // FindUsable, carries it together with the canvas scaler reference.
            switch (m_hangPointMap[item].m_type)
            {
                case EHangPointType.Playe:
                    m_hangPointMap[item].m_rootObj.AddComponent<HangPointWnd>().canvasScaler = m_canvasScaler;
                    break;
                case EHangPointType.Escort:
                    m_hangPointMap[item].m_rootObj.AddComponent<EscortHangPoint>().canvasScaler = m_canvasScaler;
                    break;
                case EHangPointType.Npc:
                    m_hangPointMap[item].m_rootObj.AddComponent<NPCHangPoint>().canvasScaler = m_canvasScaler;
                    break;
                case EHangPointType.Collection:
                    m_hangPointMap[item].m_rootObj.AddComponent<CollectionHangPoint>().canvasScaler = m_canvasScaler;
                    break;
                case EHangPointType.Good:
                    m_hangPointMap[item].m_rootObj.AddComponent<GoodHangPointWnd>().canvasScaler = m_canvasScaler;
                    break;
                case EHangPointType.Pet:
                    m_hangPointMap[item].m_rootObj.AddComponent<PetHangPointWnd>().canvasScaler = m_canvasScaler;
                    break;
                case EHangPointType.Transfor:
                    m_hangPointMap[item].m_rootObj.AddComponent<TransforHangPointWnd>().canvasScaler = m_canvasScaler;
                    break;
                case EHangPointType.Tombstone:
                    m_hangPointMap[item].m_rootObj.AddComponent<TombstoneHangPointWnd>().canvasScaler = m_canvasScaler;
                    break;
            }
            //每种挂点类型实例化对应数量
            //复制实例化
            Instantiate(m_hangPointMap[item].m_num, m_hangPointMap[item].m_type);
        }
    }

    /// <summary>
    /// Fills only the type and the target pool size; the template is attached later by the load
    /// callback in Request.
    /// </summary>
    public HangPointData SetHangPointData(EHangPointType _type, int num)
    {
        HangPointData data = new HangPointData()
        {
            m_num = num,
            m_type = _type
        };
        return data;
    }

    //重载方法
    GameObject Instantiate(GameObject InstantiateObj)
    {
        // Used by FindUsable to grow a pool; the new clone sits under the same root as the
        // pre-created ones.
        GameObject InstantiateGO = Object.Instantiate(InstantiateObj);
        InstantiateGO.transform.SetParent(m_rootObj.transform, false);
        return InstantiateGO;
    }

    /// <summary>
    /// Does nothing for a type that never loaded. The clones start inactive because the template is
    /// inactive.
    /// </summary>
    void Instantiate(int num, EHangPointType _type)
    {
        if (m_hangPointMap.ContainsKey(_type))
        {
            for (int i = 0; i < num; i++)
            {
                var InstantiateGO = Object.Instantiate(m_hangPointMap[_type].m_rootObj);
                InstantiateGO.transform.SetParent(m_rootObj.transform, false);
                m_hangPointMap[_type].m_list.Add(InstantiateGO);
            }
        }
    }

    /// <summary>
    /// Takes a free clone of the type, activates it and passes param to its component. Player, NPC,
    /// collection and escort components get an extra leading 0 in Init, while the other types get
    /// param alone.
    /// </summary>
    public void CreateHangPoint(EHangPointType _type, Tower.IParam param)
    {
        //预制体优化
        if (m_rootObj == null)
        {
            // Null here means Init has not run yet or UnLoad has run since.
            Debuger.Err("HangPointManager m_rootObj 为空");
            return;
        }
        //找每种类型挂类型物对象
        switch (_type)
        {
            case EHangPointType.Playe:
                HangPointWnd createHangPointPlayeObj = FindUsable<HangPointWnd>(_type);
                // A null result means the type never loaded, which FindUsable has already logged,
                // or the clone lacks the expected component.
                if (createHangPointPlayeObj != null && createHangPointPlayeObj.transform != null)
                {
                    createHangPointPlayeObj.gameObject.SetActive(true);
                    createHangPointPlayeObj.Init(0, param);
                }
                else Debuger.Err("gameObject 不存在", _type);
                break;

            case EHangPointType.Npc:
                NPCHangPoint createHangPointNpcObj = FindUsable<NPCHangPoint>(_type);
                if (createHangPointNpcObj != null && createHangPointNpcObj.transform != null)
                {
                    createHangPointNpcObj.gameObject.SetActive(true);
                    createHangPointNpcObj.Init(0, param);
                }
                else Debuger.Err("gameObject 不存在", _type);
                break;
            case EHangPointType.Collection:
                CollectionHangPoint CollectionHangPoint = FindUsable<CollectionHangPoint>(_type);
                if (CollectionHangPoint != null && CollectionHangPoint.transform != null)
                {
                    CollectionHangPoint.gameObject.SetActive(true);
                    CollectionHangPoint.Init(0, param);
                }
                else Debuger.Err("gameObject 不存在", _type);
                break;
            case EHangPointType.Escort:
                EscortHangPoint createHangPointEscortObj = FindUsable<EscortHangPoint>(_type);
                if (createHangPointEscortObj != null && createHangPointEscortObj.transform != null)
                {
                    createHangPointEscortObj.gameObject.SetActive(true);
                    createHangPointEscortObj.Init(0, param);
                }
                else Debuger.Err("gameObject 不存在", _type);
                break;
            case EHangPointType.Good:
                GoodHangPointWnd createHangPointGoodObj = FindUsable<GoodHangPointWnd>(_type);
                if (createHangPointGoodObj != null && createHangPointGoodObj.transform != null)
                {
                    createHangPointGoodObj.gameObject.SetActive(true);
                    createHangPointGoodObj.Init(param);
                }
                else Debuger.Err("gameObject 不存在", _type);
                break;
            case EHangPointType.Pet:
                PetHangPointWnd createHangPointPetObj = FindUsable<PetHangPointWnd>(_type);
                if (createHangPointPetObj != null && createHangPointPetObj.transform != null)
                {
                    createHangPointPetObj.gameObject.SetActive(true);
                    createHangPointPetObj.Init(param);
                }
                else Debuger.Err("gameObject 不存在", _type);
                break;
            case EHangPointType.Transfor:
                TransforHangPointWnd createHangPointTransforObj = FindUsable<TransforHangPointWnd>(_type);
                if (createHangPointTransforObj != null && createHangPointTransforObj.transform != null)
                {
                    createHangPointTransforObj.gameObject.SetActive(true);
                    createHangPointTransforObj.Init(param);
                }
                else Debuger.Err("gameObject 不存在", _type);
                break;
            case EHangPointType.Tombstone:
                TombstoneHangPointWnd createHangPointTombtoneObj = FindUsable<TombstoneHangPointWnd>(_type);
                if (createHangPointTombtoneObj != null && createHangPointTombtoneObj.transform != null)
                {
                    createHangPointTombtoneObj.gameObject.SetActive(true);
                    createHangPointTombtoneObj.Init(param);
                }
                else Debuger.Err("gameObject 不存在", _type);
                break;
        }
    }

    //####################################计算ui缩放值##########################
    private void calculateFix()
    {
        // Screen size is read only here, so later resolution changes take effect only when Init
        // runs again.
        scrWid = Screen.width;//实际高度（竖屏的高度-相对于横屏：实际的宽度）
        scrHei = Screen.height;//实际宽度（竖屏的宽度-相对于横屏：实际的高度）
        // The starting value of 1.001 makes the first call compute the factor. After that it is
        // recomputed only while the stored factor is still above 1.
        if (stuiPoint > 1f)//这个1.001f是自定义的，只要满足条件会进入找个方法
        {
            // The factor is a linear blend of reference-to-screen ratios weighted by
            // matchWidthOrHeight. Example: reference 1920x1080, screen 960x540 and match 0.5 give
            // 0.5*2 + 0.5*2 = 2, so each screen pixel is two canvas units. Without a scaler the
            // factor stays 1.001.
            if (m_canvasScaler != null)
            {
                //为什么要这个数值，这是根据写在ui框架面版的CanvasScaler的相关属性计算而得的
                stuiPoint = (1f - m_canvasScaler.matchWidthOrHeight) * (m_canvasScaler.referenceResolution.x / scrWid) + m_canvasScaler.matchWidthOrHeight * (m_canvasScaler.referenceResolution.y / scrHei);
            }
        }
    }

    /// <summary>
    /// Turns a world position into an offset from the screen centre in canvas units, with z set to
    /// 0. It falls back to Camera.main and returns zero when there is no camera at all.
    /// </summary>
    public Vector3 WorldToScreenPoint(Vector3 wPos, Camera camera = null)
    {
        if (camera == null)
        {
            camera = Camera.main;
        }

        if (camera == null)
        {
            return Vector3.zero;
        }

        // Example: on a 1920x1080 screen with factor 1, a point projected to (1440, 540) becomes
        // (480, 0); with factor 2 it becomes (960, 0).
        Vector3 pos = camera.WorldToScreenPoint(wPos);

        //ui缩放
        pos.x = (pos.x - (scrWid * 0.5f)) * stuiPoint;
        pos.y = (pos.y - (scrHei * 0.5f)) * stuiPoint;
        pos.z = 0;

        return pos;

    }
    #endregion
    /// <summary>
    /// Returns the component of the first inactive clone in the type's pool. If every clone is
    /// active, it clones the template, appends the clone and returns that. The returned object is
    /// still inactive, so until the caller activates it the next call hands back the same one. An
    /// unknown type logs an error and returns default.
    /// </summary>
    [CanBeNull]
    private T FindUsable<T>(EHangPointType _type)
    {
        if (m_hangPointMap.ContainsKey(_type))
        {
            for (int i = 0; i < m_hangPointMap[_type].m_list.Count; i++)
            {
                if (!m_hangPointMap[_type].m_list[i].gameObject.activeSelf)
                    return m_hangPointMap[_type].m_list[i].GetComponent<T>();
            }
        }
        else
        {
            Debuger.Err("错误类型", _type);
            return default(T);
        }
        //复制生成对象
        var go = Instantiate(m_hangPointMap[_type].m_rootObj);
        m_hangPointMap[_type].m_list.Add(go);
        return go.GetComponent<T>();
    }
}
