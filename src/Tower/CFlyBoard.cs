/*
 * Represents a fly point on the map that launches the local role along a configured flight path.
 * While on the map it listens for role position changes and sets m_canFly when the role is within
 * m_checkRange, or, if idle or moving, stands on an unwalkable tile. Update then requires the role
 * to carry no Fly mark and a 300 ms cooldown to have passed, parses t_path into waypoints and
 * starts a CRoleFlyActivity. SetState is empty, so the board runs no state actions.
 */
using System.Collections.Generic;
using System.Globalization;

using Data.Beans;

using UnityEngine;

namespace Tower
{
    public class CFlyBoard : CEntity
    {
        /// <summary>
        /// Trigger radius in world units, 1 by default; InitTemplate overwrites it with global
        /// entry 10211 divided by 100, so 150 gives 1.5.
        /// </summary>
        private float m_checkRange;

        private bool m_canFly = false;

        /// <summary>
        /// Millisecond timestamp of the last launch; reset to 0 in EnterMap so the first launch is
        /// not held back by the cooldown.
        /// </summary>
        private long m_flyTime;
        /// <summary>
        /// Cooldown in milliseconds, compared with TimeUtils.currentMilliseconds.
        /// </summary>
        private int m_coldTime = 300;

        public CFlyBoard()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_checkRange = 1.0f;
        }

        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);

            // A template that is not a t_flyBean leaves the resource names and range untouched.
            var dp = data as t_flyBean;
            if (dp == null)
            {
                return;
            }
            SetResName(dp.t_model);
            SetTempResName(null);

            m_checkRange = 1.0f;
            var gData = ConfigBean.getBean<t_globalBean, int>(10211);
            if (gData != null)
            {
                m_checkRange = gData.t_int_param / 100.0f;
            }
        }

        /// <summary>
        /// Does not call base.EnterMap; instead it applies show mode, direction and position itself
        /// and subscribes to role movement.
        /// </summary>
        public override void EnterMap()
        {
            m_flyTime = 0;
            SetShowMode(IsShowMode);
            m_showObject.SetDirection(m_direction, 0f);
            SetPosition(GetPosition());

            Global.g_eventDispatcher.AddEventListener(EEventID.RolePosChange_Event, _RolePosUpdate, this);
        }

        private void _RolePosUpdate(IParam datas)
        {
            Vector3 pos = CRole.GetInstance().GetPosition();
            float dist = Vector3.Distance(GetPosition(), pos);
            // Strictly less than the range, so a role exactly at m_checkRange does not count.
            m_canFly = dist < m_checkRange;
            if (!m_canFly)
            {
                CActivity activity = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
                if (activity is CIdleActivity || activity is CMoveActivity)
                {
                    // When the role is not near the board but is idle or moving, standing on a
                    // tile that fails the nine-point walkable check also allows a launch.
                    m_canFly = !CMap.GetInstance().IsTileWalkAbleByNinePoint(CMapSetting.FixWorldPos(pos));
                }
            }
        }

        public override void Update(float dt)
        {
            base.Update(dt);
            if (m_canFly)
            {
                // While the role carries the Fly mark, m_canFly stays true, so the launch is tried
                // again on the next frame.
                if (!CRole.GetInstance().GetMarkMgr().IsNoMark(EMark.Fly))
                {
                    return;
                }

                long cur_time = TimeUtils.currentMilliseconds();
                // For example, with a last launch at 10000 ms and a frame at 10200 ms, 200 < 300,
                // so the launch waits.
                if ((cur_time - m_flyTime) < m_coldTime)
                {
                    return;
                }

                m_flyTime = cur_time;

                // Cleared before launching, so another launch needs a new role position event.
                m_canFly = false;

                var data = ConfigBean.getBean<t_flyBean, int>((int)GetTemplateID());
                if (data != null)
                {
                    // The role's current position is the first waypoint; each '+'-separated
                    // "x,y,z" entry is parsed with the invariant culture and snapped by FixMapPos,
                    // so "1,0,2+3,0,4" yields three waypoints.
                    List<Vector3> wayPoints = new List<Vector3>();
                    wayPoints.Add(CRole.GetInstance().GetPosition());
                    string[] poses = data.t_path.Split('+');
                    if (poses != null)
                    {
                        for (int i = 0; i < poses.Length; i++)
                        {
                            string[] pos = poses[i].Split(',');

                            // An entry without exactly three parts is logged and skipped; a part
                            // that is not a number makes float.Parse throw.
                            if (pos != null && pos.Length == 3)
                            {
                                Vector3 p = new Vector3(float.Parse(pos[0], CultureInfo.InvariantCulture), float.Parse(pos[1], CultureInfo.InvariantCulture), float.Parse(pos[2], CultureInfo.InvariantCulture));
                                CMapSetting.FixMapPos(ref p);
                                wayPoints.Add(p);
                            }
                            else
                            {
                                Debuger.Err("飞行配置错误 t_path >> ", data.t_path);
                            }
                        }
                    }

                    // At least one valid path point besides the start is required.
                    if (wayPoints.Count >= 2)
                    {
                        // The shared static command param is refilled for the role before the
                        // activity is created from it.
                        StaticParam.FlyCmdParam.time = 0;
                        StaticParam.FlyCmdParam.entity = CRole.GetInstance();
                        StaticParam.FlyCmdParam.templeteID = (int)GetTemplateID();

                        var ra = CClassCacheManager.New<CRoleFlyActivity>(StaticParam.FlyCmdParam);
                        ra.SetMsgInfo(GetEntityID(), wayPoints);
                        // The role's previous flight waypoints are cleared before the new flight
                        // starts.
                        CRole.GetInstance().GetFlyWayPoints().Clear();
                        CRole.GetInstance().StartFly(wayPoints, ra);
                    }
                }
            }
        }

        public override void LeaveMap()
        {
            Global.g_eventDispatcher.RemoveEventListener(EEventID.RolePosChange_Event, _RolePosUpdate, this);

            base.LeaveMap();
        }

        public override void SetState(EEntityState state, string actionId, bool ignorePlayingAction, float fromTime = 0)
        {
        }
    }
}
