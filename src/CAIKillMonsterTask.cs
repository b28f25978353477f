/*
 * Sends the role to a spawner's map and spawn point, lets a hang-up AI fight there with only that
 * spawner's monster as its target, and handles delivery once the kill goal is met. _OnInit reads
 * the spawner config once. After that, each _OnUpdate runs a fixed priority order: a running inner
 * AI once the goal is met, then delivery, then a running hang-up, then travel to the spawn point,
 * and finally starting the hang-up on arrival. Travel and hang-up run as the single m_innerAI that
 * the task base manages.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Tower;
using Data;
using Data.Beans;
using Data.Impl;
using Data.SQLite;
using Data.DB;
using static Tower.StaticParam;
using static Tower.LuaParam;
using Data.ConstData;
using ProtoObject;
using ProtoObject.Response;
using ProtoObject.CsWebClient;

public class CAIKillMonsterTask : CAITask
{
    //=======自定义数据==========
    protected int m_targetId;
    protected int m_taskMapId;
    protected int m_monsterId;
    protected Vector3 m_taskPos;
    /// <summary>
    /// Search radius around m_taskPos that counts as arrived. It is always replaced in _OnInit,
    /// either from the spawner or by m_npcDistance.
    /// </summary>
    protected float m_range = 4f;
    public CAIKillMonsterTask() {
    }

    //==============覆盖函数===========
    protected override void _OnInit(){
        base._OnInit();
        try{
            // The spawner id comes from the task's target parameter, and the monster template, the
            // map and the spawn point are all read from that spawner's row.
            m_targetId = _GetTarget(m_targetParam);
            t_spawerBean spawerBean = ConfigBean.getBean<t_spawerBean, int>(m_targetId);
            m_monsterId = spawerBean.t_entity_id;
            m_taskMapId = spawerBean.t_map_id;
            // Config stores the radius in hundredths of a unit, so a t_range_offset of 250 gives
            // 2.5 units. A zero offset falls back to m_npcDistance on the next lines.
            m_range = spawerBean.t_range_offset * 0.01f;
            if (Mathf.Abs(m_range) <= float.Epsilon)
            {
                m_range = m_npcDistance;
            }
            // t_spaw_point is expected as "x,y,z". The invariant culture makes "1.5" parse the
            // same on every locale, and fewer than three parts throws into the catch below.
            string[] strIds = spawerBean.t_spaw_point.Split(',');
            m_taskPos.Set(float.Parse(strIds[0], CultureInfo.InvariantCulture), float.Parse(strIds[1], CultureInfo.InvariantCulture), float.Parse(strIds[2], CultureInfo.InvariantCulture));
        }
        catch(Exception e){
            Debug.LogErrorFormat("杀怪任务AI初始化失败,{0}", e.StackTrace);
            // Any config or parse failure marks the task finished rather than leaving it half set
            // up.
            m_finished = true;
        }
    }

    public override void Update(float dt){
        _OnUpdate(dt);
    }

    protected override void _OnUpdate(float dt){
        base._OnUpdate(dt);
        bool isFinish = _CheckIsFinish();
        // When the goal is met while an inner AI is still running, that AI keeps ticking until it
        // reports finished, and delivery waits until it has been stopped.
        if(isFinish && m_innerAI != null){
            m_innerAI.Update(dt);
            if (m_innerAI.IsFinish())
            {
                _StopInnerAI();
            }
            return ;
        }
        if(isFinish){
            if(m_deliverType == 2){
                // For delivery type 2 the Lua side may submit the task itself; a true result ends
                // the task at once.
                if (LuaBrigde.GetInstance().CallLua<bool>("DoTaskSubmitAction", m_taskType, m_taskId))
                {
                    m_finished = true;
                    return;
                }
                // A finish map id of zero or less skips the walk and goes straight to looking up
                // the delivery NPC.
                if (m_finishMapId > 0 && !_CheckIsArrive(m_finishMapId, m_finishPos, m_npcDistance))
                {
                    _MoveToPos(m_finishMapId, m_finishPos, true);
                }
                else
                {
                    // The entity visit with _GetDeliverNPC runs once, and the task is marked
                    // finished in the same step, whatever the visit finds.
                    CEntityManager.GetInstance().VisitEntity(_GetDeliverNPC);
                    m_finished = true;
                    _StopInnerAI();
                }
            }
            else
            {
                // Delivery types other than 2 need no action here; meeting the goal is enough.
                m_finished = true;
            }
            return;
        }
        // A running hang-up takes precedence over the distance check, so the role isn't pulled
        // back to the spawn point while fighting inside or near the area.
        if(m_innerAI != null && m_innerAI is CAIHangUp){
            m_innerAI.Update(dt);
            if(m_innerAI.IsFinish()){
                _StopInnerAI();
            }
            return;
        }
        // Outside m_range of the spawn point, a move is started only when no inner AI exists; a
        // running move is ticked until it ends.
        if (!_CheckIsArrive(m_taskMapId, m_taskPos, m_range))
        {
            if (m_innerAI == null)
            {
                _MoveToPos(m_taskMapId, m_taskPos, true);
            }
            else
            {
                m_innerAI.Update(dt);
                if (m_innerAI.IsFinish())
                {
                    _StopInnerAI();
                }
                return;
            }
        }
        else
        {
            // On arrival the hang-up is started around the role's current position and limited to
            // the spawner's monster template. Both values are set after the start because
            // CAIHangUp.Initialize resets the center and clears the known target.
            _StartInnerAI<CAIHangUp>(EAIType.HangUp);
            CAIHangUp tInnerAI = m_innerAI as CAIHangUp;
            if (tInnerAI != null)
            {
                tInnerAI.SetCenter(CRole.GetInstance().GetPosition());
                tInnerAI.SetKnownTargetTmpId(m_monsterId);
            }
        }
    }
}
