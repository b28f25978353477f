/*
 * A hang-up whose center moves from spawner point to spawner point in a dungeon map. _InitPath
 * collects the type-0 spawner points on the current map and sorts them by distance from the
 * entity; the nearest becomes the center. When the entity idles within one map tile of the center,
 * the next point takes over. After the last point, the center moves to the map's gate when the map
 * uses transfer mode 1. The path is rebuilt on init, resume and each role map entry, and a
 * transfer gate entity seen in the map overrides it.
 */
using Data.Beans;
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// 定点挂机AI
    /// </summary>
    public class CAIPointHangUp :CAIHangUp
    {
        private Vector3             m_gatePos;  
        private bool                m_hasGate;
        /// <summary>
        /// Once true, Update stops advancing the center.
        /// </summary>
        private bool                m_pathEnd;
        private List<Vector3>       m_path = new List<Vector3>();

        public CAIPointHangUp()
        {

        }

        protected override void _RoleEnterMap(IParam p)
        {
            _InitPath();
        }

        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            _InitPath();
        }

        protected override void _Resume()
        {
            base._Resume();
            _InitPath();
        }

        private void _InitPath()
        {
            m_pathEnd = false;
            m_path.Clear();
            m_hasGate = false;
            m_gatePos = Vector3.zero;
            int mapId = CMap.GetInstance().GetMapID();
            Data.Beans.t_mapBean mapBean = ConfigBean.getBean<t_mapBean, int>(mapId);
            // Maps whose t_isclone is not 1 end the AI.
            if (mapBean.t_isclone != 1)
            {
                m_finished = true;  
                return;
            }

            List<t_spawerBean> spawerBeanList = ConfigBean.getAllBean<t_spawerBean>();
            if (null == spawerBeanList)
            {
                m_finished = true;
                Debuger.Err("没有一个生成器表");
                return;
            }
            Data.Beans.t_spawerBean spawerBean = null;
            int count = spawerBeanList.Count;
            for (int i = 0; i < count; ++i)
            {
                spawerBean = spawerBeanList[i];
                // Only spawners on this map with type 0 and an 'x,y,z' point of exactly three
                // fields join the path.
                if(spawerBean.t_map_id == mapId && spawerBean.t_spawer_type == 0)
                {
                    string[] posArr = spawerBean.t_spaw_point.Split(',');
                    if (null != posArr && posArr.Length == 3)
                    {
                        Vector3 pos = Vector3.zero;
                        pos.Set(float.Parse(posArr[0], CultureInfo.InvariantCulture), float.Parse(posArr[1], CultureInfo.InvariantCulture), float.Parse(posArr[2], CultureInfo.InvariantCulture));
                        CMapSetting.FixMapPos(ref pos);
                        m_path.Add(pos);
                    }
                }
            }

            if (0 == m_path.Count)
            {
                m_finished = true;
                Debuger.Err("当前地图没有任何生成器怪物");
                return;
            }
            // Sorting uses distances from the entity at this moment, so the nearest point becomes
            // the first center.
            m_path.Sort(_SortPoint);
            _ShiftCenterPos();
            if (mapBean.t_transfer_mode == 1)
            {
                m_hasGate = true;
                string[] mapPosArr = mapBean.t_map_point.Split('+');
                // In transfer mode 1 the gate is read from t_map_point as 'x+z', with y set to 0
                // before FixMapPos.
                m_gatePos.Set(float.Parse(mapPosArr[0], CultureInfo.InvariantCulture), 0, float.Parse(mapPosArr[1], CultureInfo.InvariantCulture));
                CMapSetting.FixMapPos(ref m_gatePos);
            }
        }

        private int _SortPoint(Vector3 v1, Vector3 v2)
        {
            float dis1 = Vector3.Distance(m_entity.GetPosition(), v1);
            float dis2 = Vector3.Distance(m_entity.GetPosition(), v2);
            return dis1.CompareTo(dis2);
        }

        /// <summary>
        /// Pops the next point into the center; with no points left it goes to the gate if there is
        /// one, and in both empty cases marks the path ended.
        /// </summary>
        private void _ShiftCenterPos()
        {
            if (m_path.Count > 0)
            {
                SetCenter(m_path[0]);
                m_path.RemoveAt(0);
            }
            else if (m_hasGate)
            {
                SetCenter(m_gatePos);
                m_pathEnd = true;
            }
            else
            {
                m_pathEnd = true;
            }
        }

        private bool _VisitEntity(CEntity entity, IParam ip)
        {
            // A transfer gate entity found during the per-frame visit becomes the center at once,
            // the entity moves to it, and the path ends.
            if (entity is CTransforGate)
            {
                SetCenter(entity.GetPosition());
                _MoveToCenter();
                m_pathEnd = true;
                return true;
            }

            return false;
        }

        public override void Update(float dt)
        {
            base.Update(dt);
            // The gate scan runs every frame, even after the path has ended.
            CEntityManager.GetInstance().VisitEntity(_VisitEntity, null);
            if (m_pathEnd)
            {
                return;
            }
            CActivity activity = m_entity.GetActivityMgr().GetFirstActivity();
            // The center advances only while the entity is idle, so a fight or move in progress is
            // not cut short. Being within the map tile width (x) of the center counts as reached.
            if (null == activity || activity is CIdleActivity)
            {
                if (Vector3.Distance(m_entity.GetPosition(), m_centerPos) < CMapSetting.MapTileSize.x)
                {
                    _ShiftCenterPos();
                }
            }
        }
    }
}
