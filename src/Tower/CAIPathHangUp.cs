/*
 * Hang-up AI that patrols the current map's waypoints in a loop. Initialize parses the points from
 * the map's t_ai field and centres on the first. Update moves the centre on whenever the role is
 * idle near the current point, and _MoveToCenter path-finds there. Entering another map ends it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Tower;
using Data.Beans;

namespace Tower
{
    public class CAIPathHangUp : CAIHangUp
    {
        /// <summary>
        /// Index of the current waypoint, -1 before the first.
        /// </summary>
        int idx;
        List<Vector3> m_path = new List<Vector3>();
        public CAIPathHangUp()
        {

        }

        public override void Initialize(CNewAIParam param)
        {
            base.Initialize(param);
            idx = -1;
            m_path.Clear();
            t_mapBean tmap = ConfigBean.getBean<t_mapBean, int>(CMap.GetInstance().GetMapID());
            // t_ai is '+'-separated, and its first two parts are skipped. Each later part is an
            // "x,y,z" point, so "A+B+1,0,2+3,0,4" gives two waypoints. A single malformed point
            // finishes the AI.
            string[] targets = tmap.t_ai.Split('+');
            if (targets != null && targets.Length >= 2)
            {
                for (int i = 2; i < targets.Length; i++)
                {
                    string v3Str = targets[i];
                    string[] v3dt = v3Str.Split(',');
	                if (v3dt == null || v3dt.Length != 3)
                    {
                        Debuger.Err("挂机路点配置错误");
                        m_finished = true;
                        return;
	                }
                    Vector3 v3 = new Vector3(float.Parse(v3dt[0], CultureInfo.InvariantCulture), float.Parse(v3dt[1], CultureInfo.InvariantCulture), float.Parse(v3dt[2], CultureInfo.InvariantCulture));
                    CMapSetting.FixMapPos(ref v3);
                    m_path.Add(v3);
                }
            }

            _GotoNextPoint();
        }

        protected override void _AddEventListeners()
        {
            base._AddEventListeners();
            m_entity.GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);
        }

        private void _RoleEnterMap(IParam p)
        {
            m_finished = true;
        }


        protected override void _RemoveEventListeners()
        {
            base._RemoveEventListeners();
            m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
        }

        void _GotoNextPoint()
        {
            // With no waypoints the AI finishes; past the last one, the index wraps back to 0.
            if (m_path.Count == 0)
            {
                m_finished = true;
                return;
            }
            ++idx;
            Vector3 v3 = Vector3.zero ;
            if (m_path.Count > idx)
            {
                v3 = m_path[idx];
            }
            else
            {
                idx = 0;
                v3 = m_path[idx];
            }

            SetCenter(v3);
        }

        public override void Update(float dt)
        {
            base.Update(dt);

            CActivity act = m_entity.GetActivityMgr().GetFirstActivity();
            // Advances once the role is idle or has no activity and is within one tile width of
            // the centre.
            if (act == null || act is CIdleActivity)
            {
                if(Vector3.Distance(m_entity.GetPosition(),m_centerPos) < CMapSetting.MapTileSize.x)
                    _GotoNextPoint();
            }
        }

        protected override void _MoveToCenter()
        {
            // Path-finds only when the role is free to move and more than half a unit from the
            // centre.
            if (m_role.GetMarkMgr().IsNoMark(EMark.Move) && m_role.GetActivityCmdMgr().IsEmpty())
            {
                Vector3 v3 = m_centerPos;
                if (Vector3.Distance(m_entity.GetPosition(), v3) > 0.5f)
                {
                    CPlayerInput.GetInstance().CalculatePath(v3, 5000);
                }
            }
        }
    }
}
