/*
 * Loads and keeps the 3D scene object for one map id. Initialize ignores a repeated id; otherwise
 * it unloads the current scene and requests the asset named by map config, falling back to "map3d
 * scene", passing the id as a parameter. The load checker accepts a finished load only if that id
 * still equals m_mapId, so loads for a map that was switched away from are refused. On load, the
 * object is kept or replaced, the scene tag is reset and the role's position is set again.
 * RefreshMap reloads only when the configured scene name differs from the loaded object's name.
 */
using System;
using UnityEngine;

namespace Tower
{
    public class CMap3D : IClassCache
    {
        private int m_mapId = 0;
        private GameObject m_mapObj = null;

        public CMap3D()
            : base()
        { }

        public void Initialize(int id, Vector3 pos)
        {
            if (m_mapId == id)
            {
                return;
            }

            Uninitialize();
            m_mapId = id;

            _LoadMap();
        }

        private void _LoadMap()
        {
            IntParam p = new IntParam();
            p.value = m_mapId;

            string resName = "map3d scene";
            Data.Beans.t_mapBean mapbean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(m_mapId);
            if (mapbean != null) { resName = mapbean.t_scene; }
            Resource.Singleton.Request(resName, this._OnMapLoaded, this._LoadMapChecker, p);
        }

        private bool _LoadMapChecker(IParam p)
        {
            IntParam ip = p as IntParam;
            if (ip == null) { return false; }
            int id = ip.value;
            // The IntParam goes back to the class cache during the check, so each request's
            // parameter is read only once.
            CClassCacheManager.Delete(ip);

            if (id == m_mapId) { return true; }
            return false;
        }

        private void _OnMapLoaded(string resName)
        {
            // The lowered object name is compared to resName exactly as given. Only a lowercase
            // resName matches and reuses the current object; any other value unloads and fetches
            // it again.
            if (m_mapObj && string.Equals(m_mapObj.name.ToLower(), resName) == true)
            {
            }
            else
            {
                _UnloadMap();

                m_mapObj = Resource.Singleton.GetLoadedObj(resName, null, typeof(GameObject)) as GameObject;
            }

            Data.Beans.t_mapBean mapbean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(m_mapId);
            SceneHolder.ResetCurrentScene(mapbean != null ? mapbean.t_scene_tag : string.Empty);

            CRole.GetInstance().SetPosition(CRole.GetInstance().GetPosition());
        }

        public void RefreshMap(int id, Vector3 pos)
        {
            m_mapId = id;
            Data.Beans.t_mapBean mapbean = ConfigBean.getBean<Data.Beans.t_mapBean, int>(m_mapId);
            if (mapbean != null)
            {
                if (m_mapObj == null || mapbean.t_scene.ToLower() != m_mapObj.name.ToLower())
                {
                    // Setting -1 gets past Initialize's same-id early return, so the reload
                    // happens even though the id was just assigned.
                    m_mapId = -1;
                    Initialize(id, pos);
                    return;
                }
            }

            SceneHolder.ResetCurrentScene(mapbean != null ? mapbean.t_scene_tag : string.Empty);
        }

        public void Uninitialize()
        {
            m_mapId = -1;
            _UnloadMap();
        }

        private void _UnloadMap()
        {
            if (m_mapObj != null)
            {
                string resName = m_mapObj.name;
                GameObject.Destroy(m_mapObj);
                // The instance is destroyed first, then its resource is returned and collected by
                // the same name.
                Resource.Singleton.ReturnObj(resName);
                Resource.Singleton.GCObj(resName);
            }
        }
    }
}
