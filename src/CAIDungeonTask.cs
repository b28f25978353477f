/*
 * Runs a task step that either walks to a configured NPC and then interacts with it, or asks Lua
 * to enter the task dungeon directly. _OnInit reads the NPC's map and spawn point, and _OnUpdate
 * walks there each tick until arrival, then finishes.
 */
using System;
using System.Globalization;
using UnityEngine;
using Data.Beans;

public class CAIDungeonTask : CAITask
{
    int m_doTaskMapId = 0;
    Vector3 m_doTaskPos;

    public CAIDungeonTask() : base()
    {
    }

    protected override void _OnInit()
    {
        base._OnInit();
        // A missing spawner row or a malformed point throws here; the catch logs it and ends the
        // AI.
        try
        {
            if (m_doTaskNpcId > 0)
            {
                t_spawerBean spNpc = ConfigBean.getBean<t_spawerBean, int>(m_doTaskNpcId);
                m_doTaskMapId =  m_doTaskMapId = spNpc.t_map_id;
                string[] cspt = spNpc.t_spaw_point.Split(',');
                m_doTaskPos = new Vector3(float.Parse(cspt[0], CultureInfo.InvariantCulture)
                    , float.Parse(cspt[1], CultureInfo.InvariantCulture), float.Parse(cspt[2], CultureInfo.InvariantCulture));
            }
        }
        catch (System.Exception e)
        {
            Debug.LogErrorFormat("找NPC进副本任务AI初始化失败,NPC参数解析错误,{0}\n{1}", e.ToString(), e.StackTrace);
            m_finished = true;
        }
    }

    protected override void _OnUpdate(float dt)
    {
        base._OnUpdate(dt);

        if (m_doTaskNpcId > 0)
        {
            // A map id of 0 skips walking and goes straight to the interaction.
            if (m_doTaskMapId > 0 && !_CheckIsArrive(m_doTaskMapId, m_doTaskPos, m_npcDistance))
            {
                _MoveToPos(m_doTaskMapId, m_doTaskPos, true);
            }
            else
            {
                Tower.CEntityManager.GetInstance().VisitEntity(_GetActionNPC);
                m_finished = true;
                _StopInnerAI();
            }
        }
        else
        {
            Tower.LuaBrigde.GetInstance().CallLua("ReqEnterTaskDungeon", m_taskType, m_taskId);
            m_finished = true;
        }
    }
}
