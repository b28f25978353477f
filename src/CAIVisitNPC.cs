/*
 * Walks the controlled entity to a spawner's NPC, then targets it and turns the NPC and the role
 * toward each other. Initialize reads the spawner's map and point, and _SetPosParam adjusts the
 * positions through CMapSetting.FixMapPos and computes a facing offset. Update either runs the
 * single move child or, once none runs, checks map, line and distance to choose between moving
 * again and finishing. A new child always replaces and releases the previous one.
 */
using Data.Beans;
using System.Globalization;
using UnityEngine;


/// <summary>
/// lineId is reset to -1 by CAIVisitNPC.Initialize after being read, so a reused parameter object
/// does not carry a line into the next visit.
/// </summary>
public class CAIVisitNPCParam : Tower.CNewAIParam
{
    public int spawerId;
    public Vector3 pos;
    public int mapId;
    public int lineId = -1;
}

/// <summary>
/// 寻找NPC
/// </summary>
public class CAIVisitNPC : Tower.CAIBase
{
    private int m_mapId; //NPC所在地图ID
    private int m_spawerId;
    private int m_finishNPCEntityId;
    /// <summary>
    /// Same rule as the task AI: global config 10070 times 0.01, or 2 when the row is missing.
    /// </summary>
    private float m_npcDis;
    private Vector3 m_targetPos;
    /// <summary>
    /// Offset from the NPC's fixed position toward the entity at init time, made unit length when
    /// longer than one unit; the NPC turns along it.
    /// </summary>
    private Vector3 m_excursion;
    private Vector3 m_offSetFinishPos;
    protected Tower.CAIBase m_innerAI;    //内部AI
    /// <summary>
    /// -1 means any line.
    /// </summary>
    private int m_npcLine = -1;

    public CAIVisitNPC()
    {

    }

    public override void Initialize(Tower.CNewAIParam param)
    {
        base.Initialize(param);
        var p = param as CAIVisitNPCParam;
        m_spawerId = p.spawerId; 
        m_npcLine = p.lineId;
        p.lineId = -1;
        // A line id of 0 is treated the same as -1, meaning any line.
        if (m_npcLine == 0)
        {
            m_npcLine = -1;
        }
        Data.Beans.t_spawerBean spawerBean = ConfigBean.getBean<t_spawerBean, int>(p.spawerId);
        // Without a spawner row, m_mapId stays 0. Unless a line change is pending, Update then
        // skips moving and finishes because the spawner lookup fails again.
        if (spawerBean != null)
        {
            m_mapId = spawerBean.t_map_id;
            string[] posArr = spawerBean.t_spaw_point.Split(',');
            m_targetPos.Set(float.Parse(posArr[0], CultureInfo.InvariantCulture), float.Parse(posArr[1], CultureInfo.InvariantCulture), float.Parse(posArr[2], CultureInfo.InvariantCulture));
            _SetPosParam();
        }

        t_globalBean globalBean = ConfigBean.getBean<t_globalBean, int>(10070);
        m_npcDis = globalBean != null ? (globalBean.t_int_param * 0.01f) : 2;
    }

    public void _SetPosParam()
    {
        // Example: NPC fixed at (10,0,10) and entity at (13,0,14). The offset (3,0,4) has length
        // 5, which is over 1, so it becomes (0.6,0,0.8) and the finish point is (10.6,0,10.8).
        // Within one unit, the offset is kept and the finish point equals the fixed NPC point.
        Vector3 newTargetPos = m_targetPos;
        var excursion = newTargetPos;
        Tower.CMapSetting.FixMapPos(ref excursion);
        m_excursion = m_entity.GetPosition() - excursion;
        if (m_excursion.magnitude > m_excursion.normalized.magnitude)
        {
            m_excursion.Normalize();
            m_offSetFinishPos = excursion + m_excursion.normalized;
        }
        else
        {
            m_offSetFinishPos = newTargetPos;
            Tower.CMapSetting.FixMapPos(ref m_offSetFinishPos);
        }
        // m_targetPos itself is fixed last, after being copied for the computations above.
        Tower.CMapSetting.FixMapPos(ref m_targetPos);
    }

    public override void Update(float dt)
    {
        base.Update(dt);
        if (m_finished)
        {
            return;
        }
        if (null != m_innerAI)        //如果有子AI,则先执行子AI
        {
            m_innerAI.Update(dt);
            if (m_innerAI.IsFinish())
            {
                _StopInnerAI();
            }
        }
        else
        {
            float tdis = Vector3.Distance(m_targetPos, m_entity.GetPosition());
            int lineId = Tower.CRole.GetInstance().GetLineId();
            int mapId = Tower.CMap.GetInstance().GetMapID();
            // Move again when a map is known and the role is on another map or farther than
            // m_npcDis, or when a line is required and the role is on a different line.
            if ((m_mapId > 0 && (mapId != m_mapId || tdis > m_npcDis)) || (m_npcLine > 0 && lineId != m_npcLine))
            {
                _MoveToPos(m_mapId, m_targetPos);
            }
            else
            {
                Data.Beans.t_spawerBean spawerBean = ConfigBean.getBean<t_spawerBean, int>(m_spawerId);
                if (spawerBean != null)
                {
                    // Targets the spawned NPC's entity id, which is -1 when no such NPC is found.
                    Tower.CPlayerInput.GetInstance().SetTarget(_GetDeliverNPCEntityID());
                    _StopInnerAI();
                    m_finished = true;
                }
                else
                {
                    m_finished = true;
                }
            }
        }
    }

    private int _GetDeliverNPCEntityID()
    {
        // Reset so that a visit finding no NPC yields -1.
        m_finishNPCEntityId = -1;
        Tower.CEntityManager.GetInstance().VisitEntity(_GetDeliverNPC);
        return m_finishNPCEntityId;
    }
    
    private bool _GetDeliverNPC(CEntity entity, Tower.IParam Param)
    {
        Tower.CNPC npc = entity as Tower.CNPC;
        if (null != npc && npc.GetSpawerId() == m_spawerId)
        {
            m_finishNPCEntityId = npc.GetEntityID();
            // The NPC turns along m_excursion, toward where the entity was at init; the role turns
            // toward the NPC's current position.
            npc.SetDirection(m_excursion, 0.1f);
            Vector3 nDirection = entity.GetPosition() - Tower.CRole.GetInstance().GetPosition();
            Tower.CRole.GetInstance().SetDirection(nDirection, 0.1f);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 寻路到某点
    /// </summary>
    /// <param name="pos"></param>
    private void _MoveToPos(int mapId, Vector3 pos, bool offset=true)
    {
        if (!m_entity.GetMarkMgr().IsNoMark(Tower.EMark.Move) || !m_entity.GetActivityCmdMgr().IsEmpty())
        {
            return;
        }
        // Counts as the same map only when no line is required or the role is already on that
        // line; a line mismatch uses the cross-map move even within one map.
        if (Tower.CMap.GetInstance().GetMapID() == mapId && (m_npcLine == -1 || Tower.CRole.GetInstance().GetLineId() == m_npcLine))
        {
            Tower.CAIMoveParam param = Tower.LuaParam.RoleMoveParam;
            param.moveType = 1;
            param.targetPos = pos;
            param.showTranfor = true;
            param.doOffset = offset;
            _StartInnerAI<Tower.CAIMove>(Tower.EAIType.Move, param);
        }
        else
        {
            var param = Tower.LuaParam.RoleCrossMapMoveParam;
            param.mapId = mapId;
            param.pos = pos;
            param.doOffset = offset;
            _StartInnerAI<Tower.CAICrossMapMove>(Tower.EAIType.CrossMapMove, param);
        }
    }

    protected virtual void _StartInnerAI<T>(Tower.EAIType type, Tower.CNewAIParam p = null) where T : Tower.CAIBase, new()
    {
        _StopInnerAI();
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
    private void _StopInnerAI()
    {
        if (null != m_innerAI)
        {
            m_innerAI.Stop();
            Tower.CClassCacheManager.Delete<Tower.CAIBase>(ref m_innerAI);
            m_innerAI = null;
        }
    }

    /// <summary>
    /// Exposes the current child, which is null between children.
    /// </summary>
    public Tower.CAIBase GetInnerAI()
    {
        return m_innerAI;
    }

    public override void Stop()
    {
        base.Stop();
        _StopInnerAI();
    }
}

/// <summary>
/// Adds nothing to CAITask and runs the base task flow unchanged.
/// </summary>
public class CAIVisitNPCTask :CAITask
{
    public CAIVisitNPCTask()
    {
       
    }

}
