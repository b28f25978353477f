/*
 * Shows a companion model bound to a master player, whose visibility and model follow global
 * events. InitInstance reads the master id and an active byte from the shared stream, then names
 * the entity from a language format using the master's name. EnterMap notifies the master, sets
 * visibility, subscribes to BeautyActive and BeautyShapeChange, and creates a name hang point.
 * Wherever visibility is set here, it combines the active flag, the master being present, and the
 * master's show mode. LeaveMap drops every global listener of this object and dispatches
 * RemoveEntity.
 */
using UnityEngine;
using Tower;
using Data.Beans;
using Data.Containers;

/// <summary>
///演出需要的女武神小姐姐 
/// </summary>
public class ValkyrieBeauty : CAttacker
{
    public class CBeautyStateChangeParam : IParam
    {
        public bool isActive;
        public int shapeId;
        public int entityId;
    }

    private int m_playerId;          //主人id
    private int m_skinId;            //换皮肤id

    /// <summary>
    /// Created with the object rather than taken from the class cache, and reused for each hang
    /// point created.
    /// </summary>
    CNPCHangPointParam hangParam = new CNPCHangPointParam();         //需要创建的挂点

    private bool m_isActive = true;

    public override void FakeCtr(IParam param)
    {
        base.FakeCtr(param);

        m_skinId = 0;

        InstanceProperty();
    }

    public CPlayer GetMaster()
    {
        return CEntityManager.GetInstance().GetEntity(m_playerId) as CPlayer;
    }

    public void SetMasterID(int masterID)
    {
        m_playerId = masterID;
        CPlayer  player = CEntityManager.GetInstance().GetEntity(m_playerId) as CPlayer;
        if (player != null)
        {
            player.SetBeautyID(GetEntityID());
            // Fallback when language entry 260066 is missing; {0} becomes the master's name.
            // InitInstance repeats this naming.
            string nameFormat = "<color=#68d780>{0}</color>的小姐姐";
            t_languageBean data = ConfigBean.getBean<t_languageBean, int>(260066);
            if (data != null)
            {
                nameFormat = data.t_content;
            }
            SetName(string.Format(nameFormat, player.GetName()));
            _CreateHangPoint();
        }
    }

    public override CEntity.EEntityType GetEntityType()
    {
        return EEntityType.Valkyrie;
    }

    public override bool InitInstance(object data)
    {
        base.InitInstance(data);

        // Reads an int master id, then one byte where only 1 means active.
        m_playerId = BinaryStreamReader.Singleton.ReadInt32();
        m_isActive = BinaryStreamReader.Singleton.ReadByte() == 1;

        CPlayer player = CEntityManager.GetInstance().GetEntity(m_playerId) as CPlayer;
        if (player != null)
        {
            player.SetBeautyID(GetEntityID());
            string nameFormat = "<color=#68d780>{0}</color>的小姐姐";
            t_languageBean data2 = ConfigBean.getBean<t_languageBean, int>(260066);
            if (data2 != null)
            {
                nameFormat = data2.t_content;
            }
            SetName(string.Format(nameFormat, player.GetName()));
        }

        return true;
    }

    public override void InitTemplate(object data)
    {
        t_skinBean beauty = data as t_skinBean;
        if (beauty != null)
        {
            SetResName(beauty.t_model);
            SetTempResName(null);
            SetEffectID(beauty.t_effect);
            m_skinId = beauty.t_skin_id;
        }
    }

    public override void EnterMap()
    {
        base.EnterMap();

        CPlayer player = CEntityManager.GetInstance().GetEntity(m_playerId) as CPlayer;
        if (player != null)
        {
            player.GetEventDispatcher().DispatchEvent(EEventID.PlayerValkyrieBeautyChange);
        }
        // A beauty whose master is absent or not in show mode stays hidden even when its own flag
        // is active.
        SetActive(m_isActive && player != null && player.IsShowMode);
        Global.g_eventDispatcher.AddEventListener(EEventID.BeautyActive ,_OnSetActiveEvent, this);
        Global.g_eventDispatcher.AddEventListener(EEventID.BeautyShapeChange, _OnShapeChangeEvent, this);
        _CreateHangPoint();

        SetHangPointWndActive(m_isActive && player != null && player.IsShowMode);
    }

    public override void SetActive(bool value)
    {
        base.SetActive(value);
        CPlayer player = CEntityManager.GetInstance().GetEntity(m_playerId) as CPlayer;
        if (player != null)
        {
            player.GetEventDispatcher().DispatchEvent(EEventID.PlayerValkyrieBeautyChange);
        }
        SetHangPointWndActive(m_isActive && player != null && player.IsShowMode);
    }

    //响应设置可见性的事件
    private void _OnSetActiveEvent(IParam p)
    {
        CBeautyStateChangeParam parma = p as CBeautyStateChangeParam;

        // The events are global, so each beauty ignores any event that carries another entity's
        // id.
        if (parma.entityId != m_entityID)
        {
            return;
        }

        CPlayer player = CEntityManager.GetInstance().GetEntity(m_playerId) as CPlayer;
        m_isActive = parma.isActive;
        SetActive(m_isActive && player != null && player.IsShowMode);
        SetHangPointWndActive(m_isActive && player != null && player.IsShowMode);
    }

    //响应变身的事件
    private void _OnShapeChangeEvent(IParam p)
    {
        CBeautyStateChangeParam parma = p as CBeautyStateChangeParam;

        if (parma.entityId != m_entityID)
        {
            return;
        }
        m_skinId = parma.shapeId;
        // -1 is stored as the skin id but leaves the model and visibility untouched.
        if(m_skinId == -1)
        {
            return;
        }

        t_skinBean data = ConfigBean.getBean<t_skinBean, int>(m_skinId);
        if (data != null)
        {
            ChangeModel(true, data.t_model);
        }

        CPlayer player = CEntityManager.GetInstance().GetEntity(m_playerId) as CPlayer;
        SetActive(m_isActive && player != null && player.IsShowMode);
    }

    private void SetHangPointWndActive(bool isActive)
    {
        // The parameter comes from the class cache and goes back right after the dispatch, so
        // listeners must not keep it.
        BoolParam param = CClassCacheManager.New<BoolParam>();
        param.value = isActive;
        GetEventDispatcher().DispatchEvent(EEventID.CollectionHangPointActice, param);
        CClassCacheManager.Delete(param);
    }

    private void _CreateHangPoint()
    {
        // Nothing is created until a name exists, which happens only when the master was found.
        if (!string.IsNullOrEmpty(GetName()))
        {
            hangParam.obj = this;
            hangParam.npcName = GetName();
            HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Collection, hangParam);
        }
    }

    public int GetPlayerId()
    {
        return m_playerId;
    }

    public int GetSkinId(){
        return m_skinId;
    }

    public override void LeaveMap()
    {
        base.LeaveMap();

        // Covers both subscriptions made in EnterMap, since it drops every global listener owned
        // by this object.
        Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
        GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity);
    }
}
