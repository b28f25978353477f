/*
 * Drives the role through its current main, daily, family or branch task. Initialize reads the
 * task id from Lua and the task tables, then resolves a task point and a delivery point from
 * spawner rows. On each frame with no inner AI running, Update asks Lua whether the task is done.
 * If it is, the role travels to the delivery NPC and targets it; if not, the role travels to the
 * task point and hangs up there. Travel and fighting are handed to one pooled inner AI at a time,
 * started through _StartInnerAI and released through _StopInnerAI. Task changes, entering a clone
 * map and death end the mission.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Tower;
using Data.Beans;
using Effect;
using LuaInterface;

namespace Tower
{
    public class CAIMission : CAIBase
    {
        /// <summary>
        /// Values match the tables' t_script_id column, which Initialize casts straight into this
        /// enum; only TASK_COLLECT, TASK_CLONE and TASK_SPECILMONSTOR change behaviour here.
        /// </summary>
        protected enum TaskScriptType
        {
            TASK_LEVEL = 10701,
            TASK_KILLMONSTER = 10702,
            TASK_COLLECT = 10703,
            TASK_DROP = 10704,
            TASK_DIALOGUE = 10705,//对话
            TASK_CLONE = 10706,//副本
            TASK_SPECILMONSTOR = 10714,//特殊怪物
        };

        /// <summary>
        /// Spawn point of the task target, zero when there is none; also the centre given to a
        /// hang-up inner AI on resume.
        /// </summary>
        protected Vector3 m_taskPos;
        /// <summary>
        /// Spawn point of the delivery NPC's spawner row; Update walks here once the task is done.
        /// </summary>
        protected Vector3 m_finishPos;
        protected Vector3 m_offSetFinishPos;
        protected Vector3 m_excursion; //与交付NPC的相对位置
        protected Vector3 m_tempPos;
        /// <summary>
        /// Map ids of the task and delivery points; -1 means unknown, and when both stay at or
        /// below zero Initialize finishes the mission.
        /// </summary>
        protected int m_taskMapId;
        protected int m_finishMapId;

        /// <summary>
        /// The single sub-AI now running; while it is set, Update only ticks it. It comes from
        /// CClassCacheManager and goes back there.
        /// </summary>
        protected CAIBase m_innerAI;
        /// <summary>
        /// One of the EAITask values; BRANCH_TASK is the only type whose task id comes from the
        /// param and is passed to Lua explicitly.
        /// </summary>
        protected int m_taskType;                                                                           
        /// <summary>
        /// Used as a spawner id, both to find the delivery point and to match the NPC entity
        /// through GetSpawerId.
        /// </summary>
        protected int m_deliverNPCId;
        protected int m_doTaskNPCId;
        protected int m_taskId;
        /// <summary>
        /// Template id of the spawned target entity, handed to the hang-up AI as its known target.
        /// </summary>
        protected int m_targetId;
        protected TaskScriptType m_taskScriptType;
        /// <summary>
        /// Arrival radius in world units for both the task point and the delivery point.
        /// </summary>
        protected float m_npcDistance;

        /// <summary>
        /// Entity id of the delivery NPC found by the last scan, or -1.
        /// </summary>
        int m_finishNPCEntityId;

        public CAIMission()
        {
        }

        /// <summary>
        /// Starts the inner AI that carries the role to pos. On the same map this is a CAIMove; on
        /// another map it is a CAICrossMapMove along the waypoints Lua returns, or a CAIHangUp in
        /// place when Lua finds no route. Settings travel through shared LuaParam objects that the
        /// started AI reads during Initialize.
        /// </summary>
        private void _MoveToPos(int mapId, Vector3 pos, bool offset = true)
        {
            // While the role is locked from moving or has queued commands, nothing starts;
            // m_innerAI stays null, so Update calls again on a later frame.
            if (!m_entity.GetMarkMgr().IsNoMark(EMark.Move) || !m_entity.GetActivityCmdMgr().IsEmpty())
            {
                return;
            }
            if (CMap.GetInstance().GetMapID() == mapId)
            {
                // stopMoveWhenEnd is not set here; CAIMove.Initialize puts it back to true on this
                // shared object after reading it.
                LuaParam.RoleMoveParam.moveType = (int)EMoveToTargetType.DoHangUp;
                LuaParam.RoleMoveParam.targetPos = pos;
                LuaParam.RoleMoveParam.doOffset = offset;
                LuaParam.RoleMoveParam.showTranfor = true;
                _StartInnerAI<CAIMove>(EAIType.Move, LuaParam.RoleMoveParam);
            }
            else
            {
                // Lua returns the route as a table of Vector3 points leading from the current map
                // towards mapId.
                object ret = LuaBrigde.GetInstance().CallLua("FindAcrossMapPoint", CMap.GetInstance().GetMapID(), mapId, pos);
                LuaTable list = ret as LuaTable;
                if (list.Length > 0)
                {
                    object[] objs = list.ToArray();
                    List<Vector3> paths = new List<Vector3>();
                    for (int i = 0; i < objs.Length; i++)
                    {
                        paths.Add((Vector3)objs[i]);
                    }

                    LuaParam.RoleCrossMapMoveParam.doOffset = offset;
                    LuaParam.RoleCrossMapMoveParam.mapId = mapId;
                    LuaParam.RoleCrossMapMoveParam.list = paths;
                    LuaParam.RoleCrossMapMoveParam.pos = pos;
                    _StartInnerAI<CAICrossMapMove>(EAIType.CrossMapMove, LuaParam.RoleCrossMapMoveParam);
                }
                else
                {
                    Debuger.Log("不能到达目的地, 原地挂机 mapId ", mapId, "位置 ", pos, m_taskId);
                    _StartInnerAI<CAIHangUp>(EAIType.HangUp);
                }
                // The Lua table is disposed on both branches after its contents are copied.
                list.Dispose();
            }
        }

        /// <summary>
        /// Replaces the current inner AI. The old one is stopped and pooled before the new one is
        /// made, so two never run at once. RoleAICtrParam is a shared static object, filled just
        /// before New hands it over, and Initialize runs before Start.
        /// </summary>
        protected virtual void _StartInnerAI<T>(EAIType type,  CNewAIParam p = null) where T : CAIBase, new()
        {
            _StopInnerAI();
            StaticParam.RoleAICtrParam.entity = m_entity;
            StaticParam.RoleAICtrParam.aiType = type;
            m_innerAI = CClassCacheManager.New<T>(StaticParam.RoleAICtrParam);
            m_innerAI.Initialize(p);
            m_innerAI.Start();
        }

        /// <summary>
        /// Stop runs before Delete so the AI ends its work (CAIMove, for one, halts role movement)
        /// before going back to the pool. Clearing the field lets Update make its own decisions
        /// again.
        /// </summary>
        private void _StopInnerAI()
        {
            if (m_innerAI != null)
            {
                m_innerAI.Stop();
                CClassCacheManager.Delete<CAIBase>(ref m_innerAI);
                m_innerAI = null;
            }
        }

        public CAIBase GetInnerAI() { return m_innerAI; }

        /// <summary>
        /// Each exit before the end marks the mission finished. This happens when there is no task
        /// of this type, for a non-branch clone task, or when neither a task map nor a delivery map
        /// is found.
        /// </summary>
        public override void Initialize(CNewAIParam data)
        {
            base.Initialize(data);
            CAIMisstionParam param = (CAIMisstionParam)data;
            m_taskType = param.missionType;
            // Branch tasks carry their own id, so HasTask is asked about that id. For other types,
            // Lua tracks one current task per type and the id passed is null.
            if (m_taskType == (int)EAITask.BRANCH_TASK)
            {
                //支线任务
                m_taskId = param.missionId;
                if (!LuaBrigde.GetInstance().CallLua<bool>("HasTask", m_taskType, m_taskId))
                {
                    m_finished = true;
                    return;
                }

            }
            else
            {
                // Lua hands numbers back as double, hence the conversion.
                m_taskId = Convert.ToInt32(LuaBrigde.GetInstance().CallLua<double>("GetTaskIdByType", m_taskType, null));
                if (!LuaBrigde.GetInstance().CallLua<bool>("HasTask", m_taskType, null))
                {
                    m_finished = true;
                    return;
                }
            }

            int targetI = -1;
            m_deliverNPCId = -1;
            // All four branches read the same columns from their task table; a missing row leaves
            // targetI and m_deliverNPCId at -1.
            if (m_taskType == (int)EAITask.MAIN_TASK)
            {
                t_main_taskBean tmain = ConfigBean.getBean<t_main_taskBean, int>(m_taskId);
                if (tmain != null)
                {
                    m_taskScriptType = (TaskScriptType)tmain.t_script_id;
                    targetI = _GetTarget(tmain.t_target);
                    m_deliverNPCId = tmain.t_deliver_npc_id;
                    m_doTaskNPCId = tmain.t_do_task_npc_id;
                }
                
            }
            else if (m_taskType == (int)EAITask.DAYLY_TASK)
            {
                t_daily_taskBean tmain = ConfigBean.getBean<t_daily_taskBean, int>(m_taskId);
                if (tmain != null)
                {
                    m_taskScriptType = (TaskScriptType)tmain.t_script_id;
                    targetI = _GetTarget(tmain.t_target);
                    m_deliverNPCId = tmain.t_deliver_npc_id;
                    m_doTaskNPCId = tmain.t_do_task_npc_id;
                }
            }
            else if (m_taskType == (int)EAITask.FAMILY_TAST)
            {
                t_family_taskBean tmain = ConfigBean.getBean<t_family_taskBean, int>(m_taskId);
                if (tmain != null)
                {
                    m_taskScriptType = (TaskScriptType)tmain.t_script_id;
                    targetI = _GetTarget(tmain.t_target);
                    m_deliverNPCId = tmain.t_deliver_npc_id;
                    m_doTaskNPCId = tmain.t_do_task_npc_id;
                }
            }
            else if (m_taskType == (int)EAITask.BRANCH_TASK)
            {
                t_branch_taskBean tmain = ConfigBean.getBean<t_branch_taskBean, int>(m_taskId);
                if (tmain != null)
                {
                    m_taskScriptType = (TaskScriptType)tmain.t_script_id;
                    m_deliverNPCId = tmain.t_deliver_npc_id;
                    targetI = _GetTarget(tmain.t_target);
                    m_doTaskNPCId = tmain.t_do_task_npc_id;
                }
            }

            // Clone tasks end the mission at once unless they are branch tasks.
            if (m_taskScriptType == TaskScriptType.TASK_CLONE && m_taskType != (int)EAITask.BRANCH_TASK)
            {
                m_finished = true;
                return;
            }

            m_taskMapId = -1;
            m_finishMapId = -1;
            m_taskPos = Vector3.zero;
            m_finishPos = Vector3.zero;
            m_offSetFinishPos = Vector3.zero;
            // For special-monster tasks the target is not read as a spawner row. m_taskMapId then
            // stays -1, and Update ends the mission unless the task is already done.
            if (targetI > 0 && 
                m_taskScriptType != TaskScriptType.TASK_SPECILMONSTOR)
            {
                t_spawerBean spawnt = ConfigBean.getBean<t_spawerBean, int>(targetI);
                if (spawnt != null)
                {
                    m_taskMapId = spawnt.t_map_id;
                    m_targetId = spawnt.t_entity_id;
                    // t_spaw_point is "x,y,z" parsed with the invariant culture, so "12.5,0,8"
                    // gives (12.5, 0, 8); any other number of parts leaves the position at zero.
                    string[] pos = spawnt.t_spaw_point.Split(',');
                    if (pos != null && pos.Length == 3)
                    {
                        m_taskPos.Set(float.Parse(pos[0], CultureInfo.InvariantCulture), float.Parse(pos[1], CultureInfo.InvariantCulture), float.Parse(pos[2], CultureInfo.InvariantCulture));
                    }
                }
            }

            // The delivery NPC id is a spawner row id, so that row's map and spawn point give the
            // place to hand the task in.
            if (m_deliverNPCId > 0)
            {
                t_spawerBean tSpawer = ConfigBean.getBean<t_spawerBean, int>(m_deliverNPCId);
                if (tSpawer != null)
                {
                    m_finishMapId = tSpawer.t_map_id;
                    string[] pos = tSpawer.t_spaw_point.Split(',');
                    if (pos != null && pos.Length == 3)
                    {
                        m_finishPos = new Vector3(float.Parse(pos[0], CultureInfo.InvariantCulture), float.Parse(pos[1], CultureInfo.InvariantCulture), float.Parse(pos[2], CultureInfo.InvariantCulture));
                    }
                }
            }
            
            t_globalBean pGlobalDialogistData = ConfigBean.getBean<t_globalBean, int>((int)EGlobalSetting.INT_NPC_DISTANCE);
            if (pGlobalDialogistData != null)
            {
                // t_int_param is in hundredths: 150 gives an arrival radius of 1.5 units.
                m_npcDistance = pGlobalDialogistData.t_int_param / 100.0f;
            }
            else
            {
                m_npcDistance = 0.5f;
            }

            // Both points go through FixMapPos, including any left at zero.
            CMapSetting.FixMapPos(ref m_taskPos);
            CMapSetting.FixMapPos(ref m_finishPos);

            if(m_taskMapId <= 0 && m_finishMapId <=0)
            {
                m_finished = true;
                return;
            }
        }
        
        /// <summary>
        /// After a pause, a hang-up inner AI is re-centred on the task point.
        /// </summary>
        protected override void _Resume()
        {
            base._Resume();
            if (m_innerAI is CAIHangUp)
            {
                CAIHangUp hp = m_innerAI as CAIHangUp;
                hp.SetCenter(m_taskPos);
            }
        }

        /// <summary>
        /// Makes one decision per frame only when no inner AI is active. Otherwise it just ticks
        /// the inner AI and, once that finishes, releases it so the next frame decides afresh.
        /// </summary>
        public override void Update(float dt)
        {
            base.Update(dt);

            //死亡ai强制完成
            if (((CDefender)m_entity).IsDead())
            {
                m_finished = true;
            }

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
                return;
            }
            
            // Nothing is decided while the role is flying.
            if (m_entity.GetState() == CEntity.EEntityState.Fly)
            {
                return;
            }
            bool finish = false;
            if (m_taskType == (int)EAITask.BRANCH_TASK)
            {
                finish = LuaBrigde.GetInstance().CallLua<bool>("IsTypeTaskFinish", m_taskType, m_taskId);
            }
            else
            {
                finish = LuaBrigde.GetInstance().CallLua<bool>("IsTypeTaskFinish", m_taskType, null);
            }
            if (finish)
            {
                // Walks to the delivery point until the role is on its map and within
                // m_npcDistance of it; a finish map of -1 skips straight to the NPC lookup.
                if (m_finishMapId > 0
                    && (CMap.GetInstance().GetMapID() != m_finishMapId
                        || Vector3.Distance(m_finishPos, m_entity.GetPosition()) > m_npcDistance))
                {
                    _MoveToPos(m_finishMapId, m_finishPos);
                }
                else if (m_deliverNPCId > 0)
                {
                    // 负责交任务的NPC功能
                    t_spawerBean spawer = ConfigBean.getBean<t_spawerBean, int>(m_deliverNPCId);
                    if (spawer != null)
                    {
                        t_npcBean tnpc = ConfigBean.getBean<t_npcBean, int>(spawer.t_entity_id);
                        if (tnpc != null)
                        {
                            string[] strFunc = tnpc.t_npc_function.Split('+');
                            int[] funcList = new int[strFunc.Length];
                            for (int i = 0; i < strFunc.Length; i++)
                            {
                                funcList[i] = int.Parse(strFunc[i]);
                            }
                            // _GetDeliverNPCEntityID rescans entities on every call, so it runs
                            // twice here. When the NPC is not loaded nothing happens, and the next
                            // frame tries again.
                            if (_GetDeliverNPCEntityID() > 0)
                            {
                                // Making the NPC the input target hands the interaction to
                                // CPlayerInput, and the mission ends.
                                CPlayerInput.GetInstance().SetTarget(_GetDeliverNPCEntityID(), false);
                                _StopInnerAI();
                                m_finished = true;
                            }
                        }
                    }
                }
                else//没有交付NPC
                {
                    m_finished = true;
                }
            }
            else
            {
                // Without a task map the task part cannot be travelled to, so the mission ends.
                if (m_taskMapId <= 0)
                {
                    m_finished = true;
                    return;
                }
                else
                {
                    // Collect tasks go to the exact point with no offset. Other tasks stop half a
                    // unit short through CAIMove's offset, when that spot is walkable.
                    bool targetCanNotableArrive = m_taskScriptType != TaskScriptType.TASK_COLLECT;
                    // Travels until the role is on the task map and within m_npcDistance of the
                    // task point, then hangs up there.
                    if (CMap.GetInstance().GetMapID() != m_taskMapId
                        || Vector3.Distance(m_taskPos, m_entity.GetPosition()) > m_npcDistance)
                    {
                        _MoveToPos(m_taskMapId, m_taskPos, targetCanNotableArrive);
                    }
                    else if (m_taskScriptType == TaskScriptType.TASK_COLLECT)
                    {
                        //TaskCollection
                        _StartInnerAI<CAICollectionHangUp>(EAIType.HangUp);
                    }
                    else//杀怪收集
                    {
                        // The hang-up AI is given the target's template id.
                        _StartInnerAI<CAIHangUp>(EAIType.HangUp);
                        CAIHangUp hangup = m_innerAI as CAIHangUp;
                        if (hangup != null)
                        {
                            hangup.SetKnownTargetTmpId(m_targetId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unless the cached entity is a CCollection, the id is cleared to -1 first. The visit then
        /// sets it to the matching NPC, so -1 comes back when the delivery NPC is not loaded.
        /// </summary>
        private int _GetDeliverNPCEntityID()
        {
            CEntity ent = CEntityManager.GetInstance().GetEntity(m_finishNPCEntityId);
            if(!(ent is CCollection)) m_finishNPCEntityId = -1;
            CEntityManager.GetInstance().VisitEntity(_GetDeliverNPC, null);
            return m_finishNPCEntityId;
        }

        /// <summary>
        /// Visitor callback that matches an NPC by spawner id, records its entity id and turns it
        /// by m_excursion; returns true for the match and false otherwise.
        /// </summary>
        private bool _GetDeliverNPC(CEntity entity, IParam Param)
        {
            CNPC npc = entity as CNPC;
            if (npc != null && npc.GetSpawerId() == m_deliverNPCId)
            {
                m_finishNPCEntityId = npc.GetEntityID();
                npc.SetDirection(m_excursion, 0.1f);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The inner AI is paused after the mission itself.
        /// </summary>
        public override void Pause()
        {
            base.Pause();

            if (m_innerAI != null)
            {
                m_innerAI.Pause();
            }
        }

        public override void Stop()
        {
            base.Stop();
            _StopInnerAI();
        }

        /// <summary>
        /// Removing each handler before adding it keeps it registered only once if this runs again.
        /// </summary>
        protected override void _AddEventListeners()
        {
            base._AddEventListeners();
            Global.g_eventDispatcher.RemoveEventListener(EEventID.TaskInfoChange, _TaskChange, this);
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);

            Global.g_eventDispatcher.AddEventListener(EEventID.TaskInfoChange, _TaskChange, this);
            m_entity.GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);

        }

        /// <summary>
        /// Ends the mission only for a BoolParam whose value is true; anything else is ignored.
        /// </summary>
        private void _TransforResult(IParam p)
        {
            BoolParam b = p as BoolParam;
            if (b != null && b.value)
            {
                m_finished = true;
            }
        }

        /// <summary>
        /// Entering a map marked as a clone (t_isclone == 1) ends the mission.
        /// </summary>
        protected virtual void _RoleEnterMap(IParam p)
        {
            t_mapBean map = ConfigBean.getBean<t_mapBean, int>(CMap.GetInstance().GetMapID());
            if (map != null && map.t_isclone == 1)
            {
                m_finished = true;
            }
        }

        /// <summary>
        /// Drops every listener this object registered on both dispatchers, including the two added
        /// above.
        /// </summary>
        protected override void _RemoveEventListeners()
        {
            base._RemoveEventListeners();
            Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
            m_entity.GetEventDispatcher().RemoveEventListenerOfObj(this);
        }

        /// <summary>
        /// Returns the first '+'-separated number: "2001+3" gives 2001. Null or empty gives -1, and
        /// a first part that is not a number logs an error and gives -1.
        /// </summary>
        private int _GetTarget(string str)
        {
            int targetI = -1;
            if (!string.IsNullOrEmpty(str))
            {
                string[] tragetL = str.Split('+');
                if (!int.TryParse(tragetL[0], out targetI))
                {
                    UnityEngine.Debug.LogError("目标参数解析失败" + str);
                    return -1;
                }
            }
            return targetI;
        }

        /// <summary>
        /// For non-branch types, a different current task id from Lua ends the mission. When the
        /// task has just been completed, the inner AI is stopped so the next Update heads for the
        /// delivery point.
        /// </summary>
        void _TaskChange(IParam p)
        {
            if (m_taskType != (int)EAITask.BRANCH_TASK)
            {
                int tId = Convert.ToInt32(LuaBrigde.GetInstance().CallLua<double>("GetTaskIdByType", m_taskType));
                if (tId != m_taskId)
                {
                    m_finished = true;
                    _StopInnerAI();

                    return;
                }
            }
            if (LuaBrigde.GetInstance().CallLua<bool>("IsTypeTaskFinish", m_taskType, m_taskId))
            {
                _StopInnerAI();
            }
        }

    }
}
