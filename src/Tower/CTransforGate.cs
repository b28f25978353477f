/*
 * Turns a portal entity into a transfer request when the main role walks into range and is idle.
 * Distance is checked on EnterMap, when the role enters a map, and on every role position change.
 * Stepping inside the range arms m_canSendMsg once, and stepping out disarms it. Update consumes
 * the armed flag once the role is idle: it either shows a level tip or asks CMapService to move
 * through this portal. EnterMap also creates the hang point that carries the target map, and
 * LeaveMap removes the listeners and the window.
 */
using UnityEngine;
using Data.Beans;
using Data.Containers;

namespace Tower
{
    public class CTransforGate : CEntity
    {
        private float m_checkRange = 2;     //检测玩家是否在传送点的范围
        /// <summary>
        /// Set only on the step from outside to inside, so each entry allows at most one request;
        /// staying inside after it is used does not re-arm it.
        /// </summary>
        private bool m_canSendMsg;          //玩家是否可进行传送
        private bool m_InRange;             //传送门和玩家距离是否在可传送的范围

        public CTransforGate()
        {

        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_checkRange = 2;
            m_canSendMsg = false;
            m_InRange = false;
        }

        public override void InitTemplate(object data)
        {
            base.InitTemplate(data);

            t_transfor_gateBean gate = (t_transfor_gateBean)data;
            if (string.IsNullOrEmpty(gate.t_model))
            {
                Debuger.Err("请策划检测传送门t_model字段是否填写正确,id:" + gate.t_id);
            }
            SetResName(gate.t_model);
            SetTempResName(null);
            // Config 10035 is in hundredths: 250 gives a range of 2.5 units.
            m_checkRange = ConfigBean.getBean<t_globalBean, int>(10035).t_int_param / 100.0f;
        }

        public override void EnterMap()
        {
            SetShowMode(IsShowMode);
            m_showObject.SetDirection(m_direction);
            SetPosition(GetPosition());
            _RolePosUpdate(null);
            _CreateHangPointWnd();

            CRole.GetInstance().GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, OnRoleEnterMap, this);
            Global.g_eventDispatcher.AddEventListener(EEventID.RolePosChange_Event, _RolePosUpdate, this);

        }

        private void OnRoleEnterMap(IParam obj)
        {
            _RolePosUpdate(null);
        }

  

        //检查玩家和传送门距离
        private void _RolePosUpdate(IParam datas)
        {
            Vector3 gatePos = GetPosition();
            Vector3 rolePos = CRole.GetInstance().GetPosition();
            // A distance equal to the range counts as inside, e.g. range 2.5 and distance 2.5 arm
            // the request.
            float dis = Vector3.Distance(gatePos, rolePos);
            if (dis <= m_checkRange)
            {
                if (!m_InRange)
                {
                    m_InRange = true;
                    if (!m_canSendMsg)
                    {
                        m_canSendMsg = true;
                    }

                }
            }
            else
            {
                m_InRange = false;
                m_canSendMsg = false;
            }
        }

        public override void Update(float dt)
        {
            base.Update(dt);

            // While the role is not idle the flag stays armed, so the request waits until the role
            // stops.
            if (m_canSendMsg)
            {
                if (CRole.GetInstance().GetState() == EEntityState.Transfor) return;
                if (CRole.GetInstance().GetState() != EEntityState.Idle) return;

                t_transfor_gateBean transfor_gate = ConfigBean.getBean<t_transfor_gateBean, int>(GetTemplateID<int>());
                t_mapBean map = ConfigBean.getBean<t_mapBean, int>(transfor_gate.t_next);

                // When the role is below the target map's level, the flag is cleared, so the role
                // must leave and re-enter the range to try again. ClearAI is dispatched and a tip
                // from language entry 60015008 is shown when that entry exists.
                if (EntityToLuaTools.GetRoleLevel() < map.t_map_level)
                {
                    m_canSendMsg = false;
                    Global.g_eventDispatcher.DispatchEvent(EEventID.ClearAI);

                    t_languageBean lang = ConfigBean.getBean<t_languageBean, int>(60015008);
                    if (lang != null)
                    {
                        LuaBrigde.GetInstance().ShowTip(1, lang.t_content);
                    }

                    return;
                }

                // Cleared before sending, so only one request goes out per entry.
                m_canSendMsg = false;
                CMapService service = CMapService.GetInstance();
                service.ReqDoorTo(GetEntityID());
            }
        }

        public override CEntity.EEntityType GetEntityType()
        {
            return CEntity.EEntityType.TransforGate;
        }

        public override void LeaveMap()
        {
            // Removes the same two listeners EnterMap added, with this as their owner.
            Global.g_eventDispatcher.RemoveEventListener(EEventID.RolePosChange_Event, _RolePosUpdate, this);
            CRole.GetInstance().GetEventDispatcher().RemoveEventListener(EEventID.RoleEnterMap_Event, OnRoleEnterMap, this);
            _RemoveHangPointWnd();
            base.LeaveMap();
        }

        /// <summary>
        /// Empty, so state changes asked of the portal are ignored.
        /// </summary>
        public override void SetState(EEntityState state, string actionId, bool ignorePlayingAction, float fromTime = 0)
        {
        }

        public virtual void _CreateHangPointWnd()
        {
            StaticParam.CTransforEventParam param = new StaticParam.CTransforEventParam();
            t_transfor_gateBean gate = ConfigBean.getBean<t_transfor_gateBean, int>(this.GetTemplateID<int>());
            if (gate != null)
            {
                int mapId = gate.t_next;
                param.m_mapId = mapId;
                param.m_entityId = GetEntityID();
                HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Transfor, param);
            }
            else
            {
                Debuger.Err("没有地图信息,当前传送点是:" + this.GetTemplateID<int>());
            }
        }

        public void _RemoveHangPointWnd()
        {
            GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity);
        }
    }
}
