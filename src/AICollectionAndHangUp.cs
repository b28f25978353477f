/*
 * Hang-up AI that hunts collectable entities near its center point and hands each one it reaches
 * to a pooled gathering AI. Entity scans call the overridden _SelectBestTarget, which records the
 * nearest CCollection in the inherited m_targetId. Update then either moves toward that collection
 * or starts a CAICollection inner AI, but only when the role is inside the collection's own
 * distance and is idle or moving. Only one inner AI exists at a time: starting another stops the
 * old one and returns it to the class cache, and Pause and Stop are passed on to it.
 */
using static Tower.StaticParam;
using UnityEngine;
using Data.Beans;
using Data;
using Tower;

//自动挂机中带有拾取物
public class AICollectionAndHangUp : CAIHangUp {
    protected CAIBase m_innerAI;
    protected float m_distance;
    public AICollectionAndHangUp(): base(){
    }
    public override void Initialize(CNewAIParam param)
    {
        base.Initialize(param);
    }

    /// <summary>
    /// Skips the role itself and anything farther than m_range from m_centerPos. The kept distance
    /// changes only when the target changes. For example, collections at 8, 3 and 5 units end with
    /// the 3-unit one selected and m_miniEntityDis set to 3. Returns false for every entity.
    /// </summary>
    protected override bool _SelectBestTarget(CEntity entity, IParam Param)
    {
        if (entity == m_role)
        {
            return false;
        }
        if (Vector3.Distance(entity.GetPosition(), m_centerPos) > m_range)
        {
            return false;
        }

        int lastId = m_targetId;
        if (entity is CCollection)
        {
            float dis = Vector3.Distance(m_entity.GetPosition(), entity.GetPosition());
            if (m_miniEntityDis < 0 || m_miniEntityDis > dis)
            {
                m_targetId = entity.GetEntityID();
            }
        }
        if (lastId != m_targetId)
        {
            m_miniEntityDis = Vector3.Distance(m_entity.GetPosition(), entity.GetPosition());
        }

        return false;
    }

    /// <summary>
    /// Writes into the shared StaticParam.RoleAICtrParam, so its entity and type are overwritten on
    /// each call.
    /// </summary>
    protected void _StartInnerAI<T>(EAIType type, CNewAIParam p = null) where T : CAIBase, new()
    {
        _StopInnerAI();
        CAICtrParam param = Tower.StaticParam.RoleAICtrParam;
        param.entity = m_entity;
        param.aiType = type;
        m_innerAI = CClassCacheManager.New<T>(param);
        m_innerAI.Initialize(p);
        m_innerAI.Start();
    }
    protected void _StopInnerAI()
    {
        if (m_innerAI != null)
        {
            m_innerAI.Stop();
            CClassCacheManager.Delete<CAIBase>(ref m_innerAI);
            m_innerAI = null;
        }
    }


    public override void Pause()
    {
        base.Pause();
        if (m_innerAI != null) {
            m_innerAI.Pause();
        }
    }

    public override void Update(float dt)
    {
        base.Update(dt);
        if (m_role.IsDead())
        {
            return;
        }
        // Nothing below runs until the inherited pass time reaches the refresh time.
        if (m_passTime < m_refreshTime)
        {
            return;
        }
        CCollection collection = (CEntityManager.GetInstance().GetEntity(m_targetId) as CCollection);
        if (collection != null)
        {
            // Each collection gives its own start distance through GetDistance. Any farther away,
            // the role walks toward the target instead.
            if (Vector3.Distance(m_entity.GetPosition(), collection.GetPosition()) < collection.GetDistance())
            {
                CActivity activity = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
                // Gathering waits while the role's first activity is anything other than idle or
                // move.
                if (!(activity is CRoleIdleActivity) && !(activity is CRoleMoveActivity))
                {
                    return;
                }
                CNewAIParam param = LuaParam.RoleHangUpParam;
                param.objValue = collection;
                _StartInnerAI<CAICollection>(EAIType.Gather, param);
            }
            else
            {
                _MoveToTarget();
            }
        }
    }

    public override void Stop()
    {
        base.Stop();
        _StopInnerAI();
    }
}
