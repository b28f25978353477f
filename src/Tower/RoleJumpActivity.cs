/*
 * Runs the local role's jump along a route set by SetWayPoints and sends that route to the server
 * with board id -1. GetJumpWayPoints computes a two-point route by probing the map ahead of the
 * role. Start and Stop bracket the jump with the Fly, Move and Attack marks and the AI switch.
 * InitActivity plays a config sound and sends the route, DoubleJump sends a second route at most
 * once, and ActivityOver stops the sound and reports the stop position.
 */
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Tower
{
    public class RoleJumpActivity : JumpActivity
    {
        protected List<Vector3> wayList = new List<Vector3>();
        private int m_sndId;
        public RoleJumpActivity()
        {
            
        }

        public override void Start()
        {
            base.Start();
            ja = false;
            m_entity.GetMarkMgr().AddMark(EMark.Fly);
            m_entity.GetMarkMgr().AddMark(EMark.Move);
            m_entity.GetMarkMgr().AddMark(EMark.Attack);
            CRole.GetInstance().GetAIManager().Enabled = false;

        }

        /// <summary>
        /// Copies the caller's list; null leaves the route empty.
        /// </summary>
        public void SetWayPoints(List<Vector3> list)
        {
            wayList.Clear();
            if (list != null)
            {
                wayList.AddRange(list);
            }
        }
        /// <summary>
        /// Returns the role's position followed by the landing point, or an empty list when global
        /// config 16378 is missing. The int param is divided as a float, so 250 gives 2.5 world
        /// units rather than 2.
        /// </summary>
        public static List<Vector3> GetJumpWayPoints()
        {
            List<Vector3> list = new List<Vector3>();
            Data.Beans.t_globalBean basebean = ConfigBean.getBean<t_globalBean, int>(16378);
            if (basebean != null)
            {
                
                float skillLength = (float)basebean.t_int_param / 100;          //施放距离
                float stepLength = CMapSetting.MapTileSize.x;                                               //步长初值为一个格子
                Vector3 dir = CRole.GetInstance().GetDirection().normalized;                                //获取方向
                Vector3 skillJumpPos = Vector3.zero;                                                        //跳跃位置初始值
                float total = stepLength;                                                                   //累积长度 初始值为步长
                Vector3 stepPos = total * dir;                                                              //每步的位移
                Vector3 CurrentPos = CRole.GetInstance().GetPosition();                                     //跳跃起点坐标
                // Probes one tile at a time along the role's facing. Example with tile 0.5 and
                // length 3: probes fall at 0.5, 1.0 and on up to 2.5 while total climbs to 3.0,
                // and the landing point is then the start plus 3. When a probe hits an unwalkable
                // tile, the previous probe is used, which is the start itself if the first probe
                // is blocked.
                while (true)
                {
                    CurrentPos = CurrentPos + stepPos;                                                  //逐点计算
                    total = total + stepLength;
                    if (!CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(CurrentPos), 1))        //如果障碍物设置为上一个位置
                    {
                        skillJumpPos = CurrentPos - stepPos;
                        break;
                    }
                    //边界问题
                    if (total >= skillLength)
                    {
                        skillJumpPos = CRole.GetInstance().GetPosition() + (skillLength * dir);
                        break;
                    }
                }
                list.Clear();
                list.Add(CRole.GetInstance().GetPosition());
                list.Add(skillJumpPos);
            }
            return list;
        }
        public override bool InitActivity()
        {
        	Data.Beans.t_globalBean hitSnd = ConfigBean.getBean<t_globalBean, int>(18002);
            if (hitSnd !=null && !string.IsNullOrEmpty(hitSnd.t_string_param)) {
                m_sndId = CAudioManager.GetInstance().PlayMusic(hitSnd.t_string_param, null, SndTypeMusic.SndTypeEffect);
            }
            
            // The route is sent only if the base init succeeds, and the method reports false
            // either way.
            bool retVal = base.InitActivity();
            if (retVal)
            {
                CMapService.GetInstance().ReqFly(-1, wayList);
            }

            return false;
        }

        public override void DoubleJump(List<Vector3> newWayList)
        {
            // m_doubled makes any further double jump do nothing; the new route is sent to the
            // server before the base handles it.
            if (m_doubled)
            {
                return;
            }
            CMapService.GetInstance().ReqFly(-1, newWayList);
            base.DoubleJump(newWayList);
        }

        public override bool ActivityOver()
        {
            CAudioManager.GetInstance().Stop(m_sndId);
            CMapService.GetInstance().ReqStopMove(m_entity.GetPosition(), m_entity.GetDirection());
            return base.ActivityOver();
        }

        public override void Stop()
        {
            // AI is turned back on before base.Stop, and then the marks that Start added are
            // removed.
            CRole.GetInstance().GetAIManager().Enabled = true;
            base.Stop();
            m_entity.GetMarkMgr().RemoveMark(EMark.Fly);
            m_entity.GetMarkMgr().RemoveMark(EMark.Move);
            m_entity.GetMarkMgr().RemoveMark(EMark.Attack);
        }
    }
}
