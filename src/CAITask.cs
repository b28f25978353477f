/*
 * Drives a character through a task automatically. Initialize copies the task parameters and
 * starts an item-pickup child AI first. Each Update then either runs the current child or, once
 * none is active, asks Lua whether the task is done. While the task is unfinished, subclasses act
 * in _OnUpdate. When it is finished and the delivery type is 2, the role walks to the delivery
 * spawner's point and targets that NPC. Only one child AI exists at a time, and global events for
 * task changes, goods entering the map and stop requests can end the AI or restart pickup.
 */
using Data.Beans;
using LuaInterface;
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 任务AI参数
/// </summary>
public class CAITaskParam : Tower.CNewAIParam
{
    public int taskType;            //任务类型
    public int taskId;              //任务Id
    public int taskScriptType;      //任务脚本类型
    public int deliverType;         //交付类型
    public int deliverNpcId;        //交付NpcId
    public int doTaskNpcId;         //使用物品NPC Id
    /// <summary>
    /// Read by _GetTarget, which uses only the integer before the first '+'.
    /// </summary>
    public string targetParam;      //目标参数
    public string needParam;        //消耗道具类型
}

/// <summary>
/// 任务AI
/// </summary>
public class CAITask :Tower.CAIBase
{
    /// <summary>
    /// 脚本类型
    /// </summary>
    public enum ScriptType
    {
        /// <summary>
        /// 达到等级
        /// </summary>
        TASK_LEVEL = 10701,
        /// <summary>
        /// 击杀怪物
        /// </summary>
        TASK_KILLMONSTER = 10702,
        /// <summary>
        /// 采集物品
        /// </summary>
        TASK_COLLECT = 10703,
        /// <summary>
        /// 掉落道具
        /// </summary>
        TASK_DROP = 10704,
        /// <summary>
        /// 对话
        /// </summary>
        TASK_DIALOGUE = 10705,
        /// <summary>
        /// 副本
        /// </summary>
        TASK_CLONE = 10706,
        /// <summary>
        /// n秒杀死怪物 十阶支线任务
        /// </summary>
        TASK_SPECILMONSTOR = 10714,
        /// <summary>
        /// 使用物品找怪物杀 死亡获得道具(升级材料 角色进度10301-角色进度10304id:10735)
        /// </summary>
        TASK_KILL_MONSTER_GET_ITEM_EXT = 10735,
    }

    protected int m_taskType;      //任务类型
    protected int m_taskId;        //任务Id
    protected int m_taskScriptType; //脚本类型
    protected string m_targetParam;//目标
    protected int m_deliverNpcId;   //交付NPC
    protected int m_deliverType;   //交付类型
    /// <summary>
    /// Set in Initialize from global config 10070 scaled by 0.01, defaulting to 2; used as the
    /// arrival radius around m_finishPos.
    /// </summary>
    protected float m_npcDistance;  //NPC检测距离
    protected int m_doTaskNpcId;    //任务需要使用物品获得道具找怪物
    protected string m_needParam;   //使用物品类型
    /// <summary>
    /// At most one child AI; it is owned here and returned to the class cache by _StopInnerAI.
    /// </summary>
    protected Tower.CAIBase m_innerAI;    //内部AI
    /// <summary>
    /// Filled only when m_deliverType is 2; a value of 0 or less makes Update skip the walk and
    /// target the NPC directly.
    /// </summary>
    protected int m_finishMapId;    //交付地图
    protected Vector3 m_finishPos;  //交付的位置

    public CAITask()
    {

    }

    /// <summary>
    /// 每帧更新
    /// </summary>
    /// <param name="dt"></param>
    protected virtual void _OnUpdate(float dt)
    {

    }

    /// <summary>
    /// 脚本类型初始化
    /// </summary>
    protected virtual void _OnInit()
    {

    }

    /// <summary>
    /// 开始行为
    /// </summary>
    /// <param name="type">自动行为类型</param>
    /// <param name="p">参数</param>
    protected void _StartInnerAI<T>(Tower.EAIType type, Tower.CNewAIParam p = null) where T : Tower.CAIBase, new()
    {
        // Stopping first releases the previous child; otherwise its reference would be overwritten
        // and never returned to the cache.
        _StopInnerAI();
        // The shared static control parameter is reused, with entity and aiType overwritten on
        // every call before New reads it.
        Tower.CAICtrParam ctr = Tower.StaticParam.RoleAICtrParam;
        ctr.entity = m_entity;
        ctr.aiType = type;
        m_innerAI = Tower.CClassCacheManager.New<T>(ctr);
        m_innerAI.Initialize(p);
        m_innerAI.Start();
    }

    /// <summary>
    /// 停止内部ai
    /// </summary>
    protected void _StopInnerAI()
    {
        if (null != m_innerAI)
        {
            // Stop runs before Delete so the child tears down while still valid; the null
            // assignment keeps later checks from seeing a released child.
            m_innerAI.Stop();
            Tower.CClassCacheManager.Delete<Tower.CAIBase>(ref m_innerAI);
            m_innerAI = null;
        }
    }

    /// <summary>
    /// 暂停
    /// </summary>
    public override void Pause()
    {
        // Only the child is paused here; Update still steps it if called.
        base.Pause();
        if (null != m_innerAI)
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
    /// 判断任务id是多任务类型(多任务类型表明是一个任务集合, 不一定会完成所有的子任务, 根据策划定义各有不同, 都是寻路去做相关操作)
    /// 100为多任务
    /// </summary>
    /// <param name="taskType"></param>
    /// <returns></returns>
    private bool _IsMultiTask(int taskType)
    {
        return taskType == 100;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="data"></param>
    public override void Initialize(Tower.CNewAIParam data)
    {
        base.Initialize(data);
        // A wrong parameter type ends the AI at once, with no child started.
        if (!(data is CAITaskParam))
        {
            m_finished = true;
            return;
        }
        CAITaskParam param = data as CAITaskParam;
        m_taskId = param.taskId;
        m_taskType = param.taskType;
        m_taskScriptType = param.taskScriptType;
        m_targetParam = param.targetParam;
        m_deliverNpcId = param.deliverNpcId;
        m_deliverType = param.deliverType;
        m_doTaskNpcId = param.doTaskNpcId;
        m_needParam = param.needParam;
        // The config value is in hundredths: for example, 250 becomes 2.5 units. A missing row
        // falls back to 2.
        Data.Beans.t_globalBean globalBean = ConfigBean.getBean<t_globalBean, int>(10070);
        if (null != globalBean)
        {
            m_npcDistance = globalBean.t_int_param * 0.01f;
        }
        else
        {
            m_npcDistance = 2;
        }
        // Delivery type 2 needs a point to walk to. The spawner's t_spaw_point is an 'x,y,z'
        // string, parsed with the invariant culture so the user's locale cannot change the decimal
        // separator.
        if (m_deliverType == 2)
        {
            Data.Beans.t_spawerBean spawerBean = ConfigBean.getBean<t_spawerBean, int>(m_deliverNpcId);
            // Any failure here, such as a missing spawner or a short or malformed string, is
            // logged and finishes the AI, but Initialize still continues to _OnInit and the pickup
            // start.
            try
            {
                m_finishMapId = spawerBean.t_map_id;
                string[] finishPosArr = spawerBean.t_spaw_point.Split(',');
                m_finishPos = new Vector3(float.Parse(finishPosArr[0], CultureInfo.InvariantCulture), float.Parse(finishPosArr[1], CultureInfo.InvariantCulture), float.Parse(finishPosArr[2], CultureInfo.InvariantCulture));
            }
            catch(Exception e)
            {
                Debug.LogErrorFormat("任务AI初始化失败,交付NPC参数解析错误,{0}\n{1}", e.ToString(),e.StackTrace);
                m_finished = true;
            }
        }

        _OnInit();
        // Every run begins by picking up goods; the task check waits until this child finishes.
        _StartInnerAI<Tower.CAIPickUpItem>(Tower.EAIType.PickUpItem, null);
    }

    /// <summary>
    /// 每帧更新
    /// </summary>
    /// <param name="dt"></param>
    public override void Update(float dt)
    {
        base.Update(dt);
        if (m_finished)
        {
            return;
        }

        // While a child runs it owns the frame; the task check resumes only on the frame after the
        // child finishes and is released.
        if (null != m_innerAI)
        {
            m_innerAI.Update(dt);
            if (m_innerAI.IsFinish())
            {
                _StopInnerAI();
            }
        }
        else
        {
            if (_CheckIsFinish())
            {
                if (m_deliverType == 2)
                {
                    // Lua may handle submission itself; a true result ends the AI without moving.
                    if (Tower.LuaBrigde.GetInstance().CallLua<bool>("DoTaskSubmitAction", m_taskType, m_taskId))
                    {
                        m_finished = true;
                    }
                    else if(m_finishMapId > 0 && !_CheckIsArrive(m_finishMapId, m_finishPos, m_npcDistance))
                    {
                        _MoveToPos(m_finishMapId, m_finishPos);
                    }
                    else
                    {
                        // Arrived, or no delivery map set: target the NPC spawned by
                        // m_deliverNpcId, then finish.
                        Tower.CEntityManager.GetInstance().VisitEntity(_GetDeliverNPC);
                        m_finished = true;
                        _StopInnerAI();
                    }
                }
                else
                {
                    m_finished = true;
                }
            }
            else
            {
                _OnUpdate(dt);
            }
        }
    }

    /// <summary>
    /// 寻路到某点
    /// </summary>
    /// <param name="pos"></param>
    protected void _MoveToPos(int mapId, Vector3 pos,bool offset=true)
    {
        // Does nothing while the entity has a Move mark or queued activity commands; Update keeps
        // calling it, so the move is retried on a later frame.
        if (!m_entity.GetMarkMgr().IsNoMark(Tower.EMark.Move) || !m_entity.GetActivityCmdMgr().IsEmpty())
        {
            return;
        }
        // Same map gives a plain move child. For another map, a direct cross-map move is used once
        // the role level reaches global config 18016; otherwise a Lua-computed waypoint list is
        // used.
        if (Tower.CMap.GetInstance().GetMapID() == mapId)
        {
            Tower.CAIMoveParam param = Tower.LuaParam.RoleMoveParam;
            param.moveType = 1;
            param.targetPos = pos;
            param.doOffset = offset;
            param.showTranfor = true;
            _StartInnerAI<Tower.CAIMove>(Tower.EAIType.Move, param);
        }
        else if (Tower.CRole.GetInstance().GetLevel() >= ConfigBean.getBean<t_globalBean,int>(18016).t_int_param)
        {
            var param = Tower.LuaParam.RoleCrossMapMoveParam;
            param.mapId = mapId;
            param.pos = pos;
            param.doOffset = offset;
            _StartInnerAI<Tower.CAICrossMapMove>(Tower.EAIType.CrossMapMove, param);
        }
        else
        {
            // Lua returns a table of Vector3 waypoints from the current map to the target; an
            // empty table means no route and ends the task AI.
            object data = Tower.LuaBrigde.GetInstance().CallLua<object>("FindAcrossMapPoint", Tower.CMap.GetInstance().GetMapID(), mapId, pos);
            LuaTable moveArr = data as LuaTable;
            if (moveArr.Length > 0)
            {
                var objs = moveArr.ToArray();
                var movePoints = new List<Vector3>();
                for (int i = 0; i < objs.Length; i++)
                {
                    movePoints.Add((Vector3)objs[i]);
                }
                var _param = Tower.LuaParam.RoleCrossMapMoveParam;
                _param.mapId = mapId;
                _param.pos = pos;
                _param.list = movePoints;
                _param.doOffset = offset;
                _StartInnerAI<Tower.CAICrossMapMoveOld>(Tower.EAIType.CrossMapMoveOld, _param);
            }
            else
            {
                Debuger.Log("不能到达目的地, mapId ", mapId, "位置 ", pos,m_taskId);
                m_finished = true;
            }
            // The Lua table is disposed on both paths, after its values were copied into the list.
            moveArr.Dispose();
        }
    }

    /// <summary>
    /// 获取交付的NPC
    /// </summary>
    protected bool _GetDeliverNPC(CEntity entity, Tower.IParam Param)
    {
        // Visitor for CEntityManager.VisitEntity: for the NPC spawned by the delivery spawner it
        // sets the player's target and returns true; any other entity returns false.
        Tower.CNPC npc = entity as Tower.CNPC;
        if (null != npc && npc.GetSpawerId() == m_deliverNpcId)
        {
            Tower.CPlayerInput.GetInstance().SetTarget(npc.GetEntityID());
            return true;
        }
        return false;
    }

    protected bool _GetActionNPC(CEntity entity, Tower.IParam Param)
    {
        // Visitor like _GetDeliverNPC, but matching the NPC that m_doTaskNpcId names.
        Tower.CNPC npc = entity as Tower.CNPC;
        if (null != npc && npc.GetSpawerId() == m_doTaskNpcId)
        {
            Tower.CPlayerInput.GetInstance().SetTarget(npc.GetEntityID());
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the integer before the first '+' in str; for example, "2001+5" gives 2001. Null or
    /// empty input gives -1, and a non-numeric head logs an error and gives -1.
    /// </summary>
    protected int _GetTarget(string str)
    {
        int target = -1;

        if (!string.IsNullOrEmpty(str))
        {
            string[] paramArr = str.Split('+');
            if (!int.TryParse(paramArr[0], out target))
            {
                Debug.LogError("目标参数解析失败" + str);
                return -1;
            }
        }
        return target;
    }

    protected bool _CheckIsFinish()
    {
        // Completion is decided entirely by the Lua function IsTypeTaskFinish for this task type
        // and id.
        return Tower.LuaBrigde.GetInstance().CallLua<bool>("IsTypeTaskFinish", m_taskType, m_taskId);
    }

    /// <summary>
    /// 检测是否已到达目的地
    /// </summary>
    /// <param name="mapId"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    protected bool _CheckIsArrive(int mapId, Vector3 pos, float offsetDis = 0.5f)
    {
        // Strict less-than on straight 3D distance, so height counts too; the default radius is
        // 0.5.
        return Tower.CMap.GetInstance().GetMapID() == mapId && Vector3.Distance(pos, m_entity.GetPosition()) < offsetDis;
    }

    protected override void _AddEventListeners()
    {
        base._AddEventListeners();
        Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.TaskInfoChange, _OnTaskInfoChangeEvent, this);
        Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.EntityEnterMap_Event, _OnEntityEnterMapEvent, this);
        Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.StopTaskAI, _OnStopTaskAIEvent, this);
    }

    protected override void _RemoveEventListeners()
    {
        base._RemoveEventListeners();
        Tower.Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    }

    private void _OnTaskInfoChangeEvent(Tower.IParam p)
    {
        // For a single-task type, Lua reports the current task id of that type. A different id
        // means this task is no longer the active one, so the AI ends. Multi-tasks (type 100) skip
        // this check.
        if (!_IsMultiTask(m_taskType))
        {
            // Lua numbers arrive as double and are converted to int for the comparison.
            int taskId = Convert.ToInt32(Tower.LuaBrigde.GetInstance().CallLua<double>("GetTaskIdByType", m_taskType));
            if (taskId != m_taskId)
            {
                m_finished = true;
                _StopInnerAI();
                return;
            }
        }
        // A finished task only drops the child here; Update then sees no child and runs the
        // delivery logic on a later frame.
        if (_CheckIsFinish())
        {
            _StopInnerAI();
        }
    }


    private void _OnEntityEnterMapEvent(Tower.IParam param)
    {
        // Only goods entering the map matter. Each arrival restarts the pickup child, discarding
        // whatever child was running, including a move.
        Tower.OneParam<CEntity> p = param as Tower.OneParam<CEntity>;
        var entity = p.value;
        if (!(entity is Tower.CGoods))
        {
            return;
        }
        _StartInnerAI<Tower.CAIPickUpItem>(Tower.EAIType.PickUpItem, null);
    }

    private void _OnStopTaskAIEvent(Tower.IParam p)
    {
        m_finished = true;
    }
}
