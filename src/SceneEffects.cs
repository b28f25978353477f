/*
 * Shows or hides configured scene effects depending on where the role stands on the current map.
 * Init groups every scene effect config row by map file id and listens for the role entering a
 * map. On entry to a different map file, the previous effects are unloaded, and hidden show
 * objects are built for the new one, keyed by effect id. A position-change listener then shows
 * each effect whose x/z box contains the role and hides the rest. An effect's object is created
 * and loaded only the first time it is shown. Its load callback places it and applies the latest
 * show state.
 */
using Data.Beans;
using Tower;
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Utils;

public class SceneEffects
{
    /// <summary>
    /// One config row: effect id, asset name, half-widths of the visibility box on x and z, and a
    /// position where only x and z are ever set, so y stays 0.
    /// </summary>
    public class SceneEffectBaseData:IParam
    {
        public int m_effectId = -1;
        public string m_effectName = string.Empty;
        public float m_xDistance = -1;
        public float m_zDistance = -1;
        public Vector3 m_pos = Vector3.zero;
    }

    public class SceneEffectShowObj : SceneEffectBaseData
    {
        public CGo m_effectObj = null;
        public bool m_isShow = true;
        /// <summary>
        /// Does nothing when the state is unchanged. On the first change it creates the CGo,
        /// registers the load callback through Request, then starts the load. Later changes only
        /// toggle activity. _LoadMap starts entries hidden, so the first load happens on the first
        /// show. If the state flips while a load is pending, the callback applies whatever m_isShow
        /// holds when loading finishes.
        /// </summary>
        public void SetObjShow(bool isShow)
        {
            if (isShow == m_isShow)
            {
                return;
            }

            m_isShow = isShow;
            if (m_effectObj == null)
            {
                m_effectObj = CClassCacheManager.New<CGo>();
                // m_instance is assigned only by GetInstance, so this needs the singleton to have
                // been created that way.
                SceneEffects.m_instance.Request(m_effectObj, m_effectId);
                m_effectObj.Load(m_effectName, string.Empty); 
            }
            else
            {
                m_effectObj.SetActive(m_isShow);
            }
        }
    }

    /// <summary>
    /// Show objects for the currently loaded map file, keyed by effect id. Rebuilt on each map
    /// change and emptied by _UnLoadMap.
    /// </summary>
    private Dictionary<int, SceneEffectShowObj> m_sceneEffectMap = null;
    /// <summary>
    /// Config data for all maps, keyed by map file id. Filled once in Init.
    /// </summary>
    private Dictionary<int, List<SceneEffectBaseData>> m_allSceneEffect = null;
    private float offsetDistance = 10.0f;
    /// <summary>
    /// Map file id whose effects are loaded, or -1 for none. It is compared with the entered map's
    /// file id to skip reloading.
    /// </summary>
    private int m_mapId = -1;
    private static SceneEffects m_instance = null;

    public SceneEffects()
    { }

    public static SceneEffects GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = new SceneEffects();
        }

        return m_instance;
    }

    public void Init()
    {
        m_sceneEffectMap = new Dictionary<int, SceneEffectShowObj>();
        m_allSceneEffect = new Dictionary<int, List<SceneEffectBaseData>>();
        _InitEffectData();
        // The config data is built before the listener is added, so the first map entry always
        // finds it.
        CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);
    }

    /// <summary>
    /// Init must have run first, because both dictionaries are created there.
    /// </summary>
    public void Uninit()
    {
        _UnLoadMap();
        m_mapId = -1;
        m_allSceneEffect.Clear();
        CRole.GetInstance().GetEventDispatcher().RemoveEventListenerOfObj(this);
    }

    private void _InitEffectData()
    {
        // The two branches below build the same entry. One appends it to the list for an
        // already-seen map file id, the other starts that list. Config field t_yDistance is stored
        // as the z distance.
        List<t_sceneeffectBean> effectData = ConfigBean.getAllBean<t_sceneeffectBean>();
        for (int i = 0; i < effectData.Count; ++i )
        {
            if (m_allSceneEffect.ContainsKey(effectData[i].t_map_file_id))
            {
                SceneEffectBaseData bsd = new SceneEffectBaseData();
                bsd.m_effectName = effectData[i].t_name;
                bsd.m_xDistance = effectData[i].t_xDistance;
                bsd.m_zDistance = effectData[i].t_yDistance;
                bsd.m_effectId = effectData[i].t_id;
                if (!string.IsNullOrEmpty(effectData[i].t_pos))
                {
                    // Example: t_pos "12.5,30" gives m_pos (12.5, 0, 30). A value that does not
                    // split into exactly two parts, or an empty value, is logged and the entry is
                    // still added with position (0, 0, 0).
                    string[] posStr = effectData[i].t_pos.Split(',');
                    if (posStr.Length == 2)
                    {
                        bsd.m_pos.x =float.Parse(posStr[0], CultureInfo.InvariantCulture);
                        bsd.m_pos.z =float.Parse(posStr[1], CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        Debuger.LogError("[SceneEffects._InitEffectData] 场景特效坐标填写错误" + effectData[i].t_id);
                    }
                 }
                else
                {
                    Debuger.LogError("[SceneEffects._InitEffectData] 场景特效坐标为空" + effectData[i].t_id);
                }
                m_allSceneEffect[effectData[i].t_map_file_id].Add(bsd);
            }
            else
            {
                List<SceneEffectBaseData> newList = new List<SceneEffectBaseData>();

                SceneEffectBaseData bsd = new SceneEffectBaseData();
                bsd.m_effectName = effectData[i].t_name;
                bsd.m_xDistance = effectData[i].t_xDistance;
                bsd.m_zDistance = effectData[i].t_yDistance;
                bsd.m_effectId = effectData[i].t_id;
                if (!string.IsNullOrEmpty(effectData[i].t_pos))
                {
                    string[] posStr = effectData[i].t_pos.Split(',');
                    if (posStr.Length == 2)
                    {
                        bsd.m_pos.x = float.Parse(posStr[0], CultureInfo.InvariantCulture);
                        bsd.m_pos.z = float.Parse(posStr[1], CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        Debuger.LogError("[SceneEffects._InitEffectData] 场景特效坐标填写错误" + effectData[i].t_id);
                    }
                }
                else
                {
                    Debuger.LogError("[SceneEffects._InitEffectData] 场景特效坐标为空" + effectData[i].t_id);
                }
                newList.Add(bsd);
                m_allSceneEffect.Add(effectData[i].t_map_file_id,newList);
            }
        }
    }

    private void _RolePosChange(Tower.IParam obj)
    {
        foreach (int key in m_sceneEffectMap.Keys)
        {
            SceneEffectShowObj bsd = m_sceneEffectMap[key];
            Vector3 pos = CRole.GetInstance().GetPosition();
			// The role is inside when both axis gaps are within the distances. Example: role (10,
			// 0, 20), effect (12, 0, 25), distances 3 and 5: |10-12| = 2 ≤ 3 and |20-25| = 5 ≤ 5,
			// so the effect is shown.
			if (Math.Abs(pos.x - bsd.m_pos.x) <= bsd.m_xDistance && Math.Abs(pos.z - bsd.m_pos.z) <= bsd.m_zDistance)
			{
				bsd.SetObjShow(true);
			}
			else
			{
				bsd.SetObjShow(false);
			}
        }
    }

    private void _RoleEnterMap(Tower.IParam obj)
    {
        Data.Beans.t_mapBean mapBean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(CMap.GetInstance().GetMapID());
        if (mapBean == null) return;
        // Maps are compared by file id, so moving between two map ids that share a file keeps the
        // current effects untouched.
        if (mapBean.t_map_file_id == m_mapId) return;
        _UnLoadMap();
        _LoadMap(mapBean.t_map_file_id);
    }

    private void _LoadMap(int fileId)
    {
        // m_mapId is recorded even when the file has no effects. The position listener is added
        // only when it has some.
        m_mapId = fileId;
        if (m_allSceneEffect.ContainsKey(m_mapId))
        {
            for (int i = 0; i < m_allSceneEffect[m_mapId].Count; ++i )
            {
                SceneEffectShowObj bsd = new SceneEffectShowObj();
                bsd.m_isShow = false;
                bsd.m_pos = m_allSceneEffect[m_mapId][i].m_pos;
                bsd.m_xDistance = m_allSceneEffect[m_mapId][i].m_xDistance;
                bsd.m_zDistance = m_allSceneEffect[m_mapId][i].m_zDistance;
                bsd.m_effectId = m_allSceneEffect[m_mapId][i].m_effectId;
                bsd.m_effectName = m_allSceneEffect[m_mapId][i].m_effectName;
                // A repeated effect id on the same map file is logged, and the first entry is
                // kept.
                if (!m_sceneEffectMap.ContainsKey(bsd.m_effectId))
                {
                    m_sceneEffectMap.Add(bsd.m_effectId, bsd);
                }
                else
                {
                    Debuger.LogError("[SceneEffects._LoadMap] 场景特效id重复" + bsd.m_effectId);
                }
            }
            CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.EntityChangePos_Event, _RolePosChange, this);
			// Evaluates visibility at the role's current position right away instead of waiting
			// for its first move.
			_RolePosChange(null);
        }
    }

    private void _UnLoadMap()
    {
        // Removing the listener runs even if _LoadMap never added it, since _RoleEnterMap calls
        // this before every load.
        CRole.GetInstance().GetEventDispatcher().RemoveEventListener(EEventID.EntityChangePos_Event, _RolePosChange, this);
        foreach (int key in m_sceneEffectMap.Keys)
        {
			// Only entries that were shown at least once own a CGo, so only those are unloaded and
			// returned to the class cache.
			if (m_sceneEffectMap[key].m_effectObj != null)
			{
                m_sceneEffectMap[key].m_effectObj.Unload();
				CClassCacheManager.Delete(m_sceneEffectMap[key].m_effectObj);
			}
        }
        m_sceneEffectMap.Clear();
    }

    private void Request(CGo go, int effectId)
    {
        // The callback finds its entry by effect id when loading finishes. If the map changed
        // meanwhile and the id is gone, nothing is positioned or activated.
        go.SetLoadedCallBack((param) =>
        {
            if (m_sceneEffectMap.ContainsKey(effectId))
            {
                m_sceneEffectMap[effectId].m_effectObj = param;
                m_sceneEffectMap[effectId].m_effectObj.SetPosition(m_sceneEffectMap[effectId].m_pos);
                m_sceneEffectMap[effectId].m_effectObj.SetActive(m_sceneEffectMap[effectId].m_isShow);
                Debuger.Log("场景特效", effectId, m_sceneEffectMap[effectId].m_effectName, m_sceneEffectMap[effectId].m_pos, m_sceneEffectMap[effectId].m_isShow);
            }
        });
    }
}
