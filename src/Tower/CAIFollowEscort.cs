/*
 * Makes the role follow its escort and stop once both reach the escort's delivery NPC. Initialize
 * takes either an escort entity or a position to walk to first. From an escort it loads the
 * delivery spawner's point and an arrival distance. Each Update drives a pooled child move AI if
 * one is active. Otherwise it finds the role's escort through CEscortService when none is held,
 * checks whether role and escort are both near the delivery point, and if not walks toward the
 * escort once it drifts beyond the follow distance. EscortStop ends the AI, and EscortLeaveMap
 * drops the held escort.
 */
using System;
using System.Globalization;
using Data.Beans;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// Adds the map id for the first walk when objValue carries a position instead of an escort.
    /// </summary>
    public class CAIFollowEscorParam : CNewAIParam
    {
        public int mapId;
    }

    public class CAIFollowEscort:CAIBase
    {
        int m_npcId;
        int m_spawerId;
        int m_finishNPCEntityId;

        int m_mapId;

        float m_time;

        /// <summary>
        /// Arrival radius around m_finishPos, read from config in hundredths.
        /// </summary>
        float m_distance;

        CAIBase m_innerAI;

        Vector3 m_finishPos;

        Vector3 m_pos;

        CEscort m_escort;

        CEscortService m_service;

        /// <summary>
        /// How far the escort may get from the role before the role moves toward it.
        /// </summary>
        float m_followDistance;
        
        public CAIFollowEscort() : base()
        {
            t_globalBean bean = ConfigBean.getBean<t_globalBean, int>(10245);
            // The config value is in hundredths, minus 2, so 500 gives 3.0; the default is also
            // 3.0.
            if (bean != null)
               m_followDistance = bean.t_int_param / 100.0f - 2.0f;
            else
            {
                m_followDistance = 3.0f;
            }
        }

        /// <summary>
        /// Clears m_time and m_escort and caches the escort service used by Update.
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_time = 0;
            m_escort = null;
            m_service = CEscortService.GetInstance();
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
        }

        public override void Initialize(CNewAIParam np)
        {
            base.Initialize(np);
            // Any other parameter type returns before the EscortStop listener is added.
            CAIFollowEscorParam param = np as CAIFollowEscorParam;
            if (param == null)
            {
                return;
            }
            m_escort = param.objValue as CEscort;
            m_mapId = param.mapId;
            if (m_escort == null)
            {
                // Without an escort, objValue must hold a boxed Vector3. The role walks there, and
                // Update later looks for the escort.
                _MoveToPos(m_mapId, (Vector3)param.objValue);
            }
            else
            {
                t_globalBean global = ConfigBean.getBean<t_globalBean, int>(10094);

                // Delivery data chain: the escort's id selects a dart row, whose deliver NPC id
                // selects a spawner row, which gives the NPC id and the point as 'x,y,z'. A
                // missing row or a malformed point throws.
                t_dartBean dart = ConfigBean.getBean<t_dartBean, int>(m_escort.GetEscortId());
                m_spawerId = dart.t_deliver_npc_id;
                t_spawerBean spawner = ConfigBean.getBean<t_spawerBean, int>(m_spawerId);
                m_npcId = spawner.t_entity_id;
                string postStr = spawner.t_spaw_point;
                string[] postArr = postStr.Split(',');
                m_finishPos.Set(float.Parse(postArr[0], CultureInfo.InvariantCulture)
                    , float.Parse(postArr[1], CultureInfo.InvariantCulture)
                    , float.Parse(postArr[2], CultureInfo.InvariantCulture));
                m_distance = ConfigBean.getBean<t_globalBean, int>(10070).t_int_param / 100.0f;
            }
            // This listener is removed in Stop; the EscortLeaveMap listener is added through
            // _AddEventListeners.
            Global.g_eventDispatcher.AddEventListener(EEventID.EscortStop, _OverAi, this);
        }

        private void _StartInnerAI<T>(EAIType type, CNewAIParam p = null) where T : CAIBase, new()
        {
            _StopInnerAI();
            CAICtrParam param1 = StaticParam.RoleAICtrParam;
            param1.entity = m_entity;
            param1.aiType = type;
            m_innerAI = CClassCacheManager.New<T>(param1);
            m_innerAI.Initialize(p);
            m_innerAI.Start();
        }

        /// <summary>
        /// Another map starts a cross-map move right away. On the same map, m_pos is recorded, and
        /// a plain move starts only when no move mark or queued command blocks it.
        /// </summary>
        private void _MoveToPos(int mapId, Vector3 pos)
        {
            if (CMap.GetInstance().GetMapID() != mapId)
            {
                CAICMMParam param = LuaParam.RoleCrossMapMoveParam;
                param.mapId = mapId;
                param.pos = pos;
                param.doOffset = true;
                _StartInnerAI<CAICrossMapMove>(EAIType.CrossMapMove, param);
            }
            else
            {
                m_pos = pos;
                if (!m_entity.GetMarkMgr().IsNoMark(EMark.Move)
                    || !m_entity.GetActivityCmdMgr().IsEmpty())
                {
                    return;
                }
                CAIMoveParam param = LuaParam.RoleMoveParam;
                param.moveType = (int)EMoveType.move;
                param.targetPos = m_pos;
                _StartInnerAI(param);
            }

            
        }

        protected override void _AddEventListeners()
        {
            base._AddEventListeners();
            Global.g_eventDispatcher.AddEventListener(
                EEventID.EscortLeaveMap, _OnEscortLeaveMapEvent, this);
        }

        protected override void _RemoveEventListeners()
        {
            base._RemoveEventListeners();
            // Removes every listener registered with this object, including the EscortStop one.
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        }

        private void _OverAi(IParam obj)
        {
            m_finished = true;
        }

        public override void Pause()
        {
            base.Pause();
            if (m_innerAI != null)
            {
                m_innerAI.Pause();
            }
        }

        public override void Update(float dt)
        {
            base.Update(dt);
            // While a child move runs, nothing else is checked, not even arrival.
            if (m_innerAI != null)
            {
                m_innerAI.Update(dt);
                if (m_innerAI.IsFinish())
                {
                    _StopInnerAI();
                }
            }
            else
            {
                
                if (m_escort == null)
                {
                    // An escort is adopted only if the role owns it. Otherwise the role walks to
                    // the map and position recorded by the service and tries again later.
                    CEscort p = CEntityManager.GetInstance().GetEntity(CEscortService.GetInstance().GetEntityID()) as CEscort;
                    if (p != null && p.GetOwnerId() == CRole.GetInstance().GetEntityID())
                    {
                        m_escort = p;
                        t_globalBean global = ConfigBean.getBean<t_globalBean, int>(10094);

                        t_dartBean dart = ConfigBean.getBean<t_dartBean, int>(m_escort.GetEscortId());
                        m_spawerId = dart.t_deliver_npc_id;
                        t_spawerBean spawner = ConfigBean.getBean<t_spawerBean, int>(m_spawerId);
                        m_npcId = spawner.t_entity_id;
                        string postStr = spawner.t_spaw_point;
                        string[] postArr = postStr.Split(',');
                        m_finishPos.Set(float.Parse(postArr[0], CultureInfo.InvariantCulture)
                            , float.Parse(postArr[1], CultureInfo.InvariantCulture)
                            , float.Parse(postArr[2], CultureInfo.InvariantCulture));
                        // Same value as in Initialize, written as * 0.01f; for example, 150 gives
                        // 1.5.
                        m_distance = ConfigBean.getBean<t_globalBean, int>(10070).t_int_param * 0.01f;
                    }
                    else
                    {
                        _MoveToPos(this.m_service.GetMapID(), m_service.GetPos());
                        return;
                    }
                }
                

             
                
                // Both the role and the escort must be inside the arrival radius of the delivery
                // point.
                if (Vector3.Distance(m_finishPos, m_entity.GetPosition()) < m_distance
                    && Vector3.Distance(m_finishPos, m_escort.GetPosition()) < m_distance)
                {
                    t_npcBean npcData = ConfigBean.getBean<t_npcBean, int>(m_npcId);
                   
                        if (npcData != null)
                        {
                            // The NPC's function list is split on '+' and parsed, and a
                            // non-numeric entry throws before the AI can finish.
                            string[] npcFunctions = npcData.t_npc_function.Split('+');
                            int[] npcFunctionIDs = new int[npcFunctions.Length];
                            for (int i = 0; i < npcFunctions.Length; ++i)
                            {
                                npcFunctionIDs[i] = int.Parse(npcFunctions[i]);
                            }

                            // Finishing requires the NPC row to exist; without it the role keeps
                            // following.
                            _StopInnerAI();
                            m_finished = true;
                            return;

                        }
                    

                }

                // Example with a follow distance of 3: an escort 4 units away starts a move to its
                // current position, while one 2 units away leaves the role standing.
                float dis = Vector3.Distance(m_escort.GetPosition(), CRole.GetInstance().GetPosition());
                if ( dis > m_followDistance)
                {
                    _MoveToEscortPos();
                }
            }
        }

        public override void Stop()
        {
            base.Stop();
            _StopInnerAI();
            // Only the EscortStop listener is removed here; the others go through
            // _RemoveEventListeners.
            Global.g_eventDispatcher.RemoveEventListener(EEventID.EscortStop, _OverAi, this);
        }

        /// <summary>
        /// The move targets where the escort is now. A new move starts each time the gap exceeds
        /// the follow distance and no child is running.
        /// </summary>
        private void _MoveToEscortPos()
        {
            if (!m_entity.GetMarkMgr().IsNoMark(EMark.Move)
                || !m_entity.GetActivityCmdMgr().IsEmpty())
            {
                return;
            }

            m_pos = m_escort.GetPosition();
            CAIMoveParam param = LuaParam.RoleMoveParam;
            param.moveType = (int)EMoveType.move;
            param.targetPos = m_pos;
            _StartInnerAI(param);
        }

        /// <summary>
        /// Move-only variant of the generic _StartInnerAI that always creates a CAIMove.
        /// </summary>
        private void _StartInnerAI(CAIMoveParam param)
        {
            _StopInnerAI();

            CAICtrParam param1 = StaticParam.RoleAICtrParam;
            param1.entity = m_entity;
            param1.aiType = EAIType.Move;
            m_innerAI = CClassCacheManager.New<CAIMove>(param1);
            m_innerAI.Initialize(param);
            m_innerAI.Start();
        }


        private void _StopInnerAI()
        {
            if (m_innerAI != null)
            {
                m_innerAI.Stop();
                CClassCacheManager.Delete<CAIBase>(ref m_innerAI);
                m_innerAI = null;
            }
        }

        /// <summary>
        /// Returns the entity id of the NPC spawned by m_spawerId, or -1 when none is found.
        /// </summary>
        private int _GetDeliverNPCEntityID()
        {
            m_finishNPCEntityId = -1;
            CEntityManager.GetInstance().VisitEntity(_GetDeliverNPC);
            return m_finishNPCEntityId;
        }

        private bool _GetDeliverNPC(CEntity entity, IParam Param)
        {
            if (entity is CNPC  && ((CNPC)entity).GetSpawerId() == m_spawerId)
            {
                m_finishNPCEntityId = entity.GetEntityID();
                return true;
            }
            return false;
        }

        protected void _OnEscortLeaveMapEvent(IParam p)
        {
            OneParam<int> data = p as OneParam<int>;
            // Only an event carrying the role's own entity id drops the escort. The next Update
            // then searches again or walks to the service's recorded position.
            if (data.value == CRole.GetInstance().GetEntityID())
            {
                m_escort = null;
            }
        }
    }
}
