/*
 * Represents a gatherable map object: its stream values and template data are loaded into fields,
 * and while it is on the map it listens for player selection and role movement. When the player
 * selects it, it sets a flag and checks the role's distance against the template range. Each later
 * role move rechecks that distance while the object stays selected. Update turns a selected,
 * in-range object into a single gather request once the role is idle or moving. A boss id other
 * than -1 makes it a tombstone: it can't be selected, gets a tombstone hang point and skips the
 * gather logic.
 */
using Data.Beans;
using UnityEngine;
using Tower;

public class CCollection : CEntity
{
    private int m_collectionId;
    private int m_spawerId;
    private bool m_attack;
    private float m_distance;
    private long m_compId = -1;
    private float totalTime;
    private CNPCHangPointParam p;
    private bool m_select;
    /// <summary>
    /// Set by the distance check and cleared by Update once a gather request is sent; both this and
    /// m_select must be true for the request.
    /// </summary>
    private bool m_visitCollection;
    private int m_bossId = -1;
    private int m_bossType = -1;

    public CCollection()
    {
    }

    /// <summary>
    /// 获取实体类型
    /// </summary>
    /// <returns></returns>
    public override CEntity.EEntityType GetEntityType()
    {
        return CEntity.EEntityType.Collection;
    }

    /// <summary>
    /// 伪构造函数
    /// </summary>
    public override void FakeCtr(IParam param)
    {
        base.FakeCtr(param);
        m_collectionId = 0;
        m_visitCollection = false;
        // The hang point parameter is taken from the class cache here and given back in FakeDtr,
        // so each pooled reuse gets its own.
        p = CClassCacheManager.New<CNPCHangPointParam>();
    }

    /// <summary>
    /// 伪析构函数
    /// </summary>
    public override void FakeDtr()
    {
        base.FakeDtr();
        CClassCacheManager.Delete(p);
    }

    public override bool CanSelect()
    {
        // Tombstones, meaning any boss id other than -1, can't be selected.
        return m_bossId == -1 ? true : false;
    }

    /// <summary>
    /// 获取模板ID
    /// </summary>
    /// <returns></returns>
    public int GetCollectionId()
    {
        // 0 means the ID is not yet cached; FakeCtr resets it so a reused instance reads its new
        // template ID.
        if (m_collectionId == 0)
        {
            m_collectionId = (int)GetTemplateID();
        }
        return m_collectionId;
    }

    public int GetSpawerId()
    {
        return m_spawerId;
    }

    /// <summary>
    /// 初始化实例
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public override bool InitInstance(object data)
    {
        base.InitInstance(data);
        // The four values are read in a fixed order after the base class's reads, and the stream
        // layout must match that order.
        m_spawerId = BinaryStreamReader.Singleton.ReadInt32();
        m_bossId = BinaryStreamReader.Singleton.ReadInt32();
        m_bossType = BinaryStreamReader.Singleton.ReadInt32();
        m_compId = BinaryStreamReader.Singleton.ReadInt64();
        return true;
    }

    public long GetCompId()
    {
        return m_compId;
    }

    public float GetTotalTime()
    {
        return totalTime;
    }

    /// <summary>
    /// 初始化模板
    /// </summary>
    /// <param name="data"></param>
    public override void InitTemplate(object data)
    {
        base.InitTemplate(data);
        if (data != null)
        {
            var templete = (t_collectionBean)data;
            SetResName(templete.t_mode_name);
            SetName(templete.t_name);
            SetEffectID(templete.t_effect);
            totalTime = templete.t_power_time;
            // Only a positive scale is applied, as a percentage: 150 gives 1.5.
            if (templete.t_scale > 0)
            {
                ji = templete.t_scale / 100f;
            }
            // Range is stored in hundredths: a t_range of 250 gives a gather distance of 2.5
            // units.
            m_distance = templete.t_range / 100.0f;
            if (templete.t_attack == 1)
            {
                m_attack = true;
            }
            else
            {
                m_attack = false;
            }
        }
        else
        {
            Debuger.Err("没有找到该采集物", m_collectionId);
        }
    }

    public bool GetAttack()
    {
        return m_attack;
    }

    public override void EnterMap()
    {
        base.EnterMap();
        _CreateHangPointWnd();
        // These subscriptions are undone in LeaveMap with the same handler and owner.
        Global.g_eventDispatcher.AddEventListener(EEventID.RolePosChange_Event, _RoleNPCDistance, this);
        GetEventDispatcher().AddEventListener(EEventID.EntitySelect_Event, _Select, this);
    }

    public override void LeaveMap()
    {
        base.LeaveMap();
        _RemoveHangPointWnd();
        GetEventDispatcher().DispatchEvent(EEventID.CollectionLeave);
        Global.g_eventDispatcher.DispatchEvent(EEventID.RemoveCollection);
        Global.g_eventDispatcher.RemoveEventListener(EEventID.RolePosChange_Event, _RoleNPCDistance, this);
        GetEventDispatcher().RemoveEventListener(EEventID.EntitySelect_Event, _Select, this);
    }

    /// <summary>
    /// Empty override: requested state changes do nothing here and the base version is not called.
    /// </summary>
    public override void SetState(CEntity.EEntityState state, string actionId, bool ignorePlayingAction, float fromTime = 0)
    {
    }

    private void _RoleNPCDistance(IParam obj = null)
    {
        // Runs only when the role is not already in a collection activity and this is not a
        // tombstone; otherwise m_visitCollection keeps its last value.
        if ((CRole.GetInstance().GetActivityMgr().GetFirstActivity() is CCollectionActivity) == false && m_bossId == -1)
        {
            if (m_select == false)
            {
                return;
            }
            var pos = GetPosition();
            var pos2 = CRole.GetInstance().GetPosition();
            float distance = Vector3.Distance(pos, pos2);
            // Inclusive comparison: a role exactly at the range counts as in range.
            if (distance <= this.m_distance)
            {
                m_visitCollection = true;
            }
            else
            {
                m_visitCollection = false;
            }
        }
    }

    private void _Select(IParam obj)
    {
        var param = (StaticParam.CEntitySelectParam)obj;
        // Selections not made by the player are ignored and leave m_select as it was.
        if (param.playerSelect == false)
        {
            return;
        }
        int targetId = param.m_targetId;
        if (targetId == this.GetEntityID())
        {
            m_select = true;
            // Checks distance at once, so a role already in range doesn't need to move to trigger
            // the gather.
            _RoleNPCDistance();
        }
        else
        {
            m_select = false;
        }
    }

    public override void Update(float dt)
    {
        base.Update(dt);
        if (m_visitCollection && m_select && m_bossId == -1)
        {
            var firstActivity = CRole.GetInstance().GetActivityMgr().GetFirstActivity();
            // Waits while the role is busy with any other activity; the flags stay set, so the
            // request goes out on a later frame.
            if ((firstActivity is CRoleIdleActivity) == false && (firstActivity is CRoleMoveActivity) == false)
            {
                return;
            }
            // Clearing both flags first makes the request fire once per selection.
            m_visitCollection = false;
            m_select = false;
            CNewAIParam param = CClassCacheManager.New<CNewAIParam>();
            param.evtId = EEventID.InputGatherEvent;
            param.objValue = this;
            Global.g_eventDispatcher.DispatchEvent(EEventID.InputGatherEvent, param);
            // The parameter is returned to the cache right after dispatch, so listeners must not
            // keep it.
            CClassCacheManager.Delete(param);
        }
    }

    private void _CreateHangPointWnd()
    {
        if (m_bossId == -1)
        {
            p.scriptName = "NPC/NPCNameWnd";
            p.wndName = "Wnd_hangPoint";
            p.flag = false;
            p.obj = this;
            p.npcName = m_name;
            HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Collection, p);
        }
        else
        {
            StaticParam.tombstoneParam.bossId = m_bossId;
            StaticParam.tombstoneParam.entityId = m_entityID;
            StaticParam.tombstoneParam.bossType = m_bossType;
            StaticParam.tombstoneParam.name = this.m_name;
            HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Tombstone, StaticParam.tombstoneParam);
        }
    }

    private void _RemoveHangPointWnd()
    {
        GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity);
    }

    public float GetDistance()
    {
        return m_distance;
    }
}
