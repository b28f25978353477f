/*
 * Collection task AI that travels to a configured spawn point and then runs a CAICollectionHangUp
 * inner AI there. _OnInit resolves the spawner config and parses its "x,y,z" point; any failure
 * marks the task finished.
 */
using Data.Beans;
using static Tower.StaticParam;
using UnityEngine;
using Tower;
using System.Globalization;

// 收集任务AI
public class CAICollectTask : CAITask 
{
    protected int m_targetId;
    protected int m_taskMapId;
    protected Vector3 m_taskPos;
    public CAICollectTask() { }
    protected override void _OnInit()
    {
        base._OnInit();
        try
        {
            m_targetId = _GetTarget(m_targetParam);
            t_spawerBean bean = ConfigBean.getBean<t_spawerBean, int>(m_targetId);
            m_taskMapId = bean.t_map_id;
            string[] items = bean.t_spaw_point.Split(',');
            m_taskPos.Set(float.Parse(items[0], CultureInfo.InvariantCulture), float.Parse(items[1], CultureInfo.InvariantCulture), float.Parse(items[2], CultureInfo.InvariantCulture));
        }
        catch (System.Exception ex)
        {
            // Any exception ends the task instead of leaving it without a destination, for example
            // a missing spawner bean or a point with fewer than three parts.
            Debug.LogErrorFormat("杀怪任务AI初始化失败,{0}", ex.StackTrace);
            m_finished = true;
        }
    }

    protected override void _OnUpdate(float dt)
    {
        base._OnUpdate(dt);
        if (!_CheckIsArrive(m_taskMapId, m_taskPos, m_npcDistance))
        {
            _MoveToPos(m_taskMapId, m_taskPos);
            return;
        }
        // 开始采集
        _StartInnerAI<CAICollectionHangUp>(EAIType.HangUp);
    }
}
