/*
 * Walks the role to the NPC of a configured spawner, across maps if needed, and then targets that
 * NPC so the role and the NPC face each other. Initialize reads the spawner's map and point, an
 * arrival distance, and an offset point on the role's side of the NPC. Each Update does one of
 * three things. It drives a pooled child move AI if one is active. Otherwise, while the role is
 * off-map or too far, it starts a new move toward the NPC. Once close enough, it looks up the NPC
 * entity, hands it to CPlayerInput.SetTarget and finishes.
 */
using Data.Beans;
using System;
using System.Globalization;
using UnityEngine;

namespace Tower
{
    public class CAIFindTarget:CAIBase
    {
        /// <summary>
        /// Child move AI; while it is set, Update only forwards ticks to it.
        /// </summary>
        CAIBase m_innerAI;

        int m_spawer;

        int m_targetMapId;
        Vector3 m_targetPos;
        float m_npcDistance;

        int m_finishNPCEntityId;
        Vector3 m_excursion;

        Vector3 m_offSetFinishPos;

        public CAIFindTarget() : base()
        {
            
        }

        public override void Initialize(CNewAIParam data)
        {
            base.Initialize(data);
            this.m_targetPos = Vector3.zero;

            CAIMisstionParam param = (CAIMisstionParam)data;
            // missionType is used as the spawner id.
            this.m_spawer = param.missionType;
            
            t_spawerBean spawnerData = ConfigBean.getBean<t_spawerBean, int>(m_spawer);
            if (spawnerData != null)
            {
                this.m_targetMapId = spawnerData.t_map_id;
                string spawnerPos = spawnerData.t_spaw_point;
                string[] posList = spawnerPos.Split(',');
                if (posList != null && posList.Length == 3)
                {
                    this.m_targetPos.Set(float.Parse(posList[0], CultureInfo.InvariantCulture)
                        , float.Parse(posList[1], CultureInfo.InvariantCulture), float.Parse(posList[2], CultureInfo.InvariantCulture));

                    var vtrans = new Vector3(float.Parse(posList[0], CultureInfo.InvariantCulture),
                        float.Parse(posList[1], CultureInfo.InvariantCulture), float.Parse(posList[2], CultureInfo.InvariantCulture));
                    var npcpos = vtrans;
                    CMapSetting.FixMapPos(ref npcpos);
                    // Offset from the NPC to the role's starting position. It is later also used
                    // to set the NPC's facing in _GetDeliverNPC.
                    m_excursion = m_entity.GetPosition() - npcpos;
                    // For any non-tiny vector the normalized length is 1, so this asks whether the
                    // role starts more than 1 unit away. Example: a role at (5,0,0) and an NPC at
                    // (1,0,0) give an excursion of (4,0,0) and an offset point of (2,0,0), one
                    // unit from the NPC toward the role.
                    if (m_excursion.magnitude > m_excursion.normalized.magnitude)
                    {
                        m_excursion.Normalize();
                        m_offSetFinishPos = npcpos + m_excursion.normalized;
                    }
                    else
                    {
                        // When the role starts within 1 unit, the offset point is the NPC point
                        // itself and m_excursion keeps its unnormalized value.
                        m_offSetFinishPos = vtrans;
                        CMapSetting.FixMapPos(ref m_offSetFinishPos);
                    }
                    CMapSetting.FixMapPos(ref m_targetPos);
                }

            }
            
            t_globalBean gb = ConfigBean.getBean<t_globalBean, int>(10070);
            if (gb != null)
            {
                // The config value is in hundredths, so 150 gives an arrival distance of 1.5; the
                // default is 0.5.
                m_npcDistance = gb.t_int_param / 100.0f;
            }
            else
            {
                m_npcDistance = 0.5f;
            }

            // m_targetMapId is only set from the spawner row, and a value of 0 or less ends the
            // AI.
            if (this.m_targetMapId <= 0)
            {
                this.m_finished = true;
                return;
            }
            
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
            if (m_finished)
            {
                return;
            }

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
                //找完成物品NPC
                if (m_targetMapId > 0)
                {
                    // Arrival is measured against the NPC point. The walk goes to the offset point,
                    // pulled inside the arrival distance, so the role stops beside the NPC rather
                    // than on it.
                    if (CMap.GetInstance().GetMapID() != m_targetMapId ||
                        Vector3.Distance(m_targetPos, m_entity.GetPosition()) > m_npcDistance)
                    {
                        // Example with an arrival distance of 1.5: the step limit is 1.2, so the
                        // goal is the 1-unit offset point itself. With 0.5, the goal is 0.4 units
                        // from the NPC toward the offset point.
                        this._MoveToPos(m_targetMapId, Vector3.MoveTowards(m_targetPos, m_offSetFinishPos, m_npcDistance * 0.8f));
                        return;
                    }
                }

                //通过追踪交互
                t_spawerBean spawnerData = ConfigBean.getBean<t_spawerBean, int>(m_spawer);
                if (spawnerData != null)
                {

                    // If no NPC of this spawner is present, the id passed is -1.
                    CPlayerInput.GetInstance().SetTarget(_GetDeliverNPCEntityID(), false);
                    _StopInnerAI();
                    m_finished = true;
                }
                else
                {
                    m_finished = true;
                }
            }
        }

        private int _GetDeliverNPCEntityID()
        {
            m_finishNPCEntityId = -1;
            // Visits entities with _GetDeliverNPC; -1 remains when none matches.
            CEntityManager.GetInstance().VisitEntity(_GetDeliverNPC);
            return m_finishNPCEntityId;
        }

        private bool _GetDeliverNPC(CEntity entity, IParam Param)
        {
            CNPC npc = entity as CNPC;
            if (npc != null && npc.GetSpawerId() == this.m_spawer)
            {
                m_finishNPCEntityId = npc.GetEntityID();
                // Turns the NPC along m_excursion, toward where the role started, and turns the
                // role toward the NPC.
                npc.SetDirection(m_excursion, 0.1f);
                Vector3 dir = entity.GetPosition() - CRole.GetInstance().GetPosition();
                CRole.GetInstance().SetDirection(dir, 0.1f);
                return true;
            }
            return false;
        }


        public override void Stop()
        {
            base.Stop();
            _StopInnerAI();
        }

        private void _MoveToPos(int mapId, Vector3 pos)
        {

            // Nothing starts while a move mark blocks movement or commands are queued; the next
            // Update tries again.
            if (!m_entity.GetMarkMgr().IsNoMark(EMark.Move)
                || !m_entity.GetActivityCmdMgr().IsEmpty())
            {
                return;
            }

            // The same map uses a plain move with showTranfor set, and another map uses a
            // cross-map move with doOffset. Both fill shared LuaParam objects that are overwritten
            // on each call.
            if (CMap.GetInstance().GetMapID() == mapId)
            {
                CAIMoveParam param = LuaParam.RoleMoveParam;
                param.moveType = (int)EMoveType.move;
                param.targetPos = pos;
                param.showTranfor = true;

                _StartInnerAI<CAIMove>(EAIType.Move, param);
            }
            else
            {
                CAICMMParam param = LuaParam.RoleCrossMapMoveParam;
                param.mapId = mapId;
                param.pos = pos;
                param.doOffset = true;
                _StartInnerAI<CAICrossMapMove>(EAIType.CrossMapMove, param);
            }
        }

        /// <summary>
        /// Releases the previous child before creating the next one from the class cache;
        /// Initialize runs before Start.
        /// </summary>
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

        private void _StopInnerAI()
        {
            if (m_innerAI != null)
            {
                m_innerAI.Stop();
                CClassCacheManager.Delete<CAIBase>(ref m_innerAI);
                m_innerAI = null;
            }
        }
    }
}
