/*
 * Base scene entity that keeps a logical position, direction, state and current animation id, and
 * drives a visual object plus per-entity activity, command, effect and mark managers. The
 * constructor creates those helpers once, while FakeCtr and FakeDtr reset fields and add or remove
 * the map-loaded listener for each use. InitInstance reads the entity's snapshot from the shared
 * BinaryStreamReader and rebuilds any in-progress action as a command; subclasses call it first
 * and then read their own fields. EnterMap, SetShowMode and LeaveMap load, refresh and unload the
 * model, and SetPosition and SetState push logical changes to the view and to listeners.
 */
using System;
using System.Globalization;
using UnityEngine;

public class CEntity : Tower.CTemplet
{
    /// <summary>
    /// Entity 状态必须区分战斗和待机两种，有的动作只能在战斗状态下播放有的动作只能在非战斗状态下播放
    /// </summary>
    public enum EEntityState
    {
        Move,
        Idle,
        Attack,
        Coma,
        Dead,
        Revival,
        Collection,
        Fly,
        Transfor,
        RideMount,
        Dash,
        Jitui,
        Jump,
    };
    /// <summary>
    /// 请使用IsA方式判断，而不是switch
    /// </summary>
    public enum EEntityType
    {
        Null = 1,
        Entity,
        Mover,
        Role,
        Player,
        Monster,
        Goods,
        TransforGate,
        Pet,
        Attacker,
        Npc,
        Collection,
        Statue,
        Valkyrie,
        MaxNum,
    }
    /// <summary>
    /// Animation clip ids handed to SetState, usually after TranslateAction; Revival shares its
    /// value with Idle, and RideMount shares its value with JumpTwo.
    /// </summary>
    public class EEntityAction
    {
        public const string Idle = "DaiJi1";
        public const string Move = "PaoBu1";
        public const string FightIdle = "DaiJi2";
        public const string FightMove = "PaoBu2";
        public const string RideIdle = "QiChengDaiJi";
        public const string RideMove = "QiChengRun";
        public const string Coma = "HunMi";
        public const string Dead = "SiWang";
        public const string Revival = "DaiJi1";
        public const string RideMount = "TiaoYue1";
        public const string Jump = "TiaoYue";
        public const string JumpTwo = "TiaoYue1";
        public const string ChuChang = "ChuChang";
        public const string ShouJi = "ShouJi";
        public const string FuKong = "FuKong";
    };


    /// <summary>
    /// 此组件用来管理所有"主动做的事情"，例如该实体想要移动，释放技能等
    /// 不一定需要使用服务，如果不需要使用在外部引擎发来的信息，则
    /// 该组件是可选的
    /// 该组件可选
    /// </summary>
    protected Tower.CActivityManager m_activityMgr;
    /// <summary>
    /// Holds NewEntityID (-1) until InitInstance or _SetEntityID assigns an id; _OnMapLoaded acts
    /// only on positive ids.
    /// </summary>
    protected System.Int32 m_entityID;
    /// <summary>
    /// Effect that EnterMap adds to the effect manager; FakeCtr resets it to 10000, and -1 means
    /// EnterMap adds no effect.
    /// </summary>
    protected int m_effectID;
    protected System.String m_name;
    /// <summary>
    /// Last animation id accepted by SetState, kept even while animation is locked so that
    /// LockAnimation(false) and SetShowMode can replay it.
    /// </summary>
    protected System.String m_actionId;
    protected System.String m_resName;
    /// <summary>
    /// Model loaded when not in show mode, and passed as the second resource in each Load call
    /// here.
    /// </summary>
    protected System.String m_tempRes;
    protected EEntityState m_curState;
    protected Tower.CEventDispatcher m_eventDis;
    protected Tower.CActivityCmdMgr m_cmdMgr;
    protected Tower.CMarkManager m_marker;


    protected Tower.CEntityGo m_showObject;
    protected Tower.CViewEffectManager m_effectMgr;
    protected Vector3 m_pos = Vector3.zero;
    protected Vector3 m_direction = Vector3.zero;
    /// <summary>
    /// Grid cell derived from m_pos in SetPosition.
    /// </summary>
    protected Vector2 m_tilePos;
    /// <summary>
    /// Render position computed by CMapSetting.GetRealViewPos from the logical position.
    /// </summary>
    protected Vector3 m_viewPos;
    /// <summary>
    /// Set by InitInstance and SetActive and read back through GetIsShow.
    /// </summary>
    protected bool m_active;
    protected const int NewEntityID = -1;
    /// <summary>
    /// Uniform model scale that SetShowMode applies only when it differs from 1 by more than 0.01;
    /// FakeCtr resets it to 1.
    /// </summary>
    protected float ji = 1f;

    /// <summary>
    /// When false, SetState records actions without playing them, and SetShowMode loads m_tempRes
    /// instead of m_resName.
    /// </summary>
    public bool IsShowMode { get; protected set; }

    public CEntity()
    {
        // EntityInitParam is a shared static, so it is pointed at this entity before the managers
        // that take it are created. The dispatcher and the show object are created without a
        // parameter.
        Tower.StaticParam.EntityInitParam.m_entity = this;
        m_activityMgr = Tower.CClassCacheManager.New<Tower.CActivityManager>(Tower.StaticParam.EntityInitParam);
        m_effectMgr = Tower.CClassCacheManager.New<Tower.CViewEffectManager>(Tower.StaticParam.EntityInitParam);
        m_cmdMgr = Tower.CClassCacheManager.New<Tower.CActivityCmdMgr>(Tower.StaticParam.EntityInitParam);
        m_eventDis = Tower.CClassCacheManager.New<Tower.CEventDispatcher>(null);
        m_showObject = Tower.CClassCacheManager.New<Tower.CEntityGo>(null);
        m_marker = Tower.CClassCacheManager.New<Tower.CMarkManager>(Tower.StaticParam.EntityInitParam);
    }

    /// <summary>
    /// Resets every per-use field to its default (direction facing +z, state Idle, id -1) and
    /// subscribes to the global MapLoaded event. FakeDtr removes the same listener, so the two
    /// calls must stay paired.
    /// </summary>
    public override void FakeCtr(Tower.IParam param)
    {
        base.FakeCtr(param);
        m_pos.Set(0.0f, 0.0f, 0.0f);
        m_direction.Set(0.0f, 0.0f, 1.0f);
        m_tilePos.Set(0.0f, 0.0f);
        ji = 1.0f;
        m_effectID = 10000;
        m_entityID = NewEntityID;
        m_name = string.Empty;
        m_actionId = string.Empty;
        m_resName = string.Empty;
        m_tempRes = string.Empty;
        m_curState = EEntityState.Idle;
        Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.MapLoaded_Event, _OnMapLoaded, this);
    }

    public override void FakeDtr()
    {
        base.FakeDtr();
        m_entityID = NewEntityID;
        Tower.Global.g_eventDispatcher.RemoveEventListener(Tower.EEventID.MapLoaded_Event, _OnMapLoaded, this);
    }

    /// <summary>
    /// After a map load, reapplies the stored logical position so that the view position and tile
    /// are recomputed. This happens only for entities with a positive id that are still registered
    /// in CEntityManager.
    /// </summary>
    protected virtual void _OnMapLoaded(Tower.IParam p)
    {
        if (m_entityID > 0 && Tower.CEntityManager.GetInstance().GetEntity(m_entityID) != null)
        {
            SetPosition(GetPosition());
        }
    }

    /// <summary>
    /// Reads the snapshot in this order: id, state as Int32, position xyz, direction xyz, a state
    /// parameter string and one more Int32, then a second string for Dash only. Subclasses keep
    /// reading from the same singleton stream, so any change here shifts their fields.
    /// </summary>
    public override bool InitInstance(System.Object data)
    {
        base.InitInstance(data);
        m_active = true;
        m_entityID = BinaryStreamReader.Singleton.ReadInt32();
        Int32 value = BinaryStreamReader.Singleton.ReadInt32();
        m_curState = (EEntityState)value;
        m_pos.Set(BinaryStreamReader.Singleton.ReadFloat(), BinaryStreamReader.Singleton.ReadFloat(), BinaryStreamReader.Singleton.ReadFloat());
        m_direction.Set(BinaryStreamReader.Singleton.ReadFloat(), BinaryStreamReader.Singleton.ReadFloat(), BinaryStreamReader.Singleton.ReadFloat());
        string parameter = BinaryStreamReader.Singleton.ReadString();
        Int32 character = BinaryStreamReader.Singleton.ReadInt32();

        if (GetState() == EEntityState.Coma)
        {
            Tower.StaticParam.cComaCmdParam.parameter = parameter;
            Tower.CComaCmd missingComaCmd = Tower.CClassCacheManager.New<Tower.CComaCmd>(Tower.StaticParam.cComaCmdParam);
            GetActivityCmdMgr().Add(missingComaCmd, false);
        }


        // The Collection parameter is "start:prepare" in invariant-culture floats. For example,
        // "1.5:3" gives startTime 1.5 and prepareTime 3, and a parameter without ':' throws on
        // strs[1].
        if (GetState() == EEntityState.Collection)
        {
            Tower.CCollectionCmd missingCollectionCmd = Tower.CClassCacheManager.New<Tower.CCollectionCmd>(null);
            string[] strs = parameter.Split(':');
            float startTime = System.Single.Parse(strs[0], CultureInfo.InvariantCulture);
            float prepareTime = System.Single.Parse(strs[1], CultureInfo.InvariantCulture);
            missingCollectionCmd.SetTime(startTime, prepareTime);
            GetActivityCmdMgr().Add(missingCollectionCmd, true);
        }


        if (GetState() == EEntityState.Dead)
        {
            Tower.CDeadCmd deadCmd = Tower.CClassCacheManager.New<Tower.CDeadCmd>(null);
            deadCmd.SetRecFlag(true);
            GetActivityCmdMgr().Add(deadCmd, false);
        }

        // Only in Dash state does the stream carry an extra string, which CDashCmd parses. If
        // parsing fails, the failure is logged and no command is added, but the string has still
        // been consumed.
        if (GetState() == EEntityState.Dash)
        {
            Tower.CDashCmd cmd = Tower.CClassCacheManager.New<Tower.CDashCmd>(null);
            if (cmd.ParseFrom(BinaryStreamReader.Singleton.ReadString()))
            {
                GetActivityCmdMgr().Add(cmd, false);
            }
            else
            {
                Debuger.Log("突进协议解析错误, 无法还原数据!");
            }
        }

        // The Attack parameter holds nine ';'-separated fields: skill id, target id, direction
        // xyz, position xyz and start time in milliseconds. For example, "s;7;0;0;1;10;0;5;1500"
        // gives target 7, direction (0,0,1), position (10,0,5) and startTime 1.5 seconds. An empty
        // parameter skips this.
        if ((GetState() == EEntityState.Attack) && !System.String.IsNullOrEmpty(parameter))
        {
            // The shared static UseSkillCmdParam is filled in place, overwriting whatever it held
            // before.
            Tower.StaticParam.CUseSkillCmdParam cSkillCharacter = Tower.StaticParam.UseSkillCmdParam;
            string[] strings = parameter.Split(';');
            cSkillCharacter.m_skillId = strings[0];
            cSkillCharacter.m_targetId = Int32.Parse(strings[1]);

            float x = Single.Parse(strings[2], CultureInfo.InvariantCulture);
            float y = Single.Parse(strings[3], CultureInfo.InvariantCulture);
            float z = Single.Parse(strings[4], CultureInfo.InvariantCulture);
            cSkillCharacter.m_dir.Set(x, y, z);

            x = Single.Parse(strings[5], CultureInfo.InvariantCulture);
            y = Single.Parse(strings[6], CultureInfo.InvariantCulture);
            z = Single.Parse(strings[7], CultureInfo.InvariantCulture);
            cSkillCharacter.m_pos.Set(x, y, z);
            cSkillCharacter.m_startTime = Int32.Parse(strings[8]) / 1000.0f;

            Tower.CUseSkillCmd useSkillCmd = Tower.CClassCacheManager.New<Tower.CUseSkillCmd>(cSkillCharacter);
            GetActivityCmdMgr().Add(useSkillCmd, true);
        }

        return true;
    }

    public virtual bool CanSelect()
    {
        return true;
    }
    /// <summary>
    /// Lets subclasses map the generic EEntityAction ids to their own clips; the base returns the
    /// id unchanged. EnterMap and SetShowMode pass ids through it.
    /// </summary>
    public virtual string TranslateAction(string action)
    {
        return action;
    }

    public void Clone()
    {

    }
    public virtual EEntityType GetEntityType()
    {
        return EEntityType.Entity;
    }
    public void Isa(EEntityType type)
    {
    }

    public void SetResName(string resName)
    {
        m_resName = resName;
    }

    public void SetTempResName(string tempRes)
    {
        m_tempRes = tempRes;
    }

    public Vector3 GetPosition()
    {
        return m_pos;
    }

    public Tower.CEventDispatcher GetEventDispatcher()
    {
        return m_eventDis;
    }


    public Tower.CEntityGo GetShowObj()
    {
        return m_showObject;
    }

    /// <summary>
    /// Stores the flag that GetIsShow reads back and forwards it to the show object.
    /// </summary>
    public virtual void SetActive(System.Boolean value)
    {
        m_active = value;
        m_showObject.SetActive(value, null);
    }

    /// <summary>
    /// Clears the show object's animation time data and then reloads: true loads the given resName,
    /// and false returns to m_resName. Both keep m_tempRes as the second resource and pass the
    /// entity id in an IntParam together with the manager's HasEntityChecker.
    /// </summary>
    public virtual void ChangeModel(bool changeOrRever, string resName = null)
    {
        Tower.IntParam iParam = Tower.CClassCacheManager.New<Tower.IntParam>(null);
        iParam.value = m_entityID;
        m_showObject.RemoveAniTimeMap();
        if (changeOrRever)
        {
            m_showObject.Load(resName, m_tempRes, Tower.CEntityManager.GetInstance().HasEntityChecker, iParam);
        }
        else
        {
            m_showObject.Load(m_resName, m_tempRes, Tower.CEntityManager.GetInstance().HasEntityChecker, iParam);
        }
    }
    public virtual Tower.CGo GetEffectObj(int eType)
    {
        return m_showObject;
    }

    /// <summary>
    /// Copies pos into the logical position, moves the view, then gets the tile by flooring each
    /// axis divided by the map tile size. With tile size (2,2), position (5,0,-1) gives tile
    /// (2,-1). The event param is a shared static that is overwritten on each call.
    /// </summary>
    public virtual void SetPosition(Vector3 pos)
    {
        m_pos.Set(pos.x, pos.y, pos.z);
        SetViewPosition(Tower.CMapSetting.GetRealViewPos(pos));
        m_tilePos.Set((float)Math.Floor(m_pos.x / Tower.CMapSetting.MapTileSize.x), (float)Math.Floor(m_pos.z / Tower.CMapSetting.MapTileSize.y));
        Tower.StaticParam._EntityChangePos_EventParam.pos.Set(m_pos.x, m_pos.y, m_pos.z);
        m_eventDis.DispatchEvent(Tower.EEventID.EntityChangePos_Event, Tower.StaticParam._EntityChangePos_EventParam);
    }

    public virtual void SetTransparent(bool value)
    {
        if (value)
        {
            // Half alpha when true, full alpha when false.
            m_showObject.SetTransparent(0.5f);
        }
        else
        {
            m_showObject.SetTransparent(1.0f);
        }
    }


    public virtual void ToggleCollider(bool value)
    {
        this.GetShowObj().ToggleCollider(value);
    }


    /// <summary>
    /// Moves only the show object and leaves m_pos untouched; SetPosition calls this with the
    /// map-adjusted position.
    /// </summary>
    public virtual void SetViewPosition(Vector3 pos)
    {
        m_viewPos = pos;
        m_showObject.SetPosition(m_viewPos, false);
    }


    public Vector3 GetViewPosition()
    {
        return m_viewPos;
    }

    /// <summary>
    /// tween is passed to the show object; EnterMap and SetShowMode pass 0 to turn instantly.
    /// </summary>
    public virtual void SetDirection(Vector3 direction, float tween = 0.1f)
    {
        m_direction = direction;
        m_showObject.SetDirection(direction, tween);
    }

    public Vector3 GetDirection()
    {
        return m_direction;
    }

    public Vector2 GetTilePosition()
    {
        return m_tilePos;
    }

    /// <summary>
    /// A non-empty actionId is applied unless ignorePlayingAction is true and it equals the current
    /// one. While animation is locked and no ChangeAction mark is set, only m_actionId is stored
    /// and the method returns before m_curState changes. Otherwise ChangeAction_Event goes out
    /// first, and the clip plays (in show mode) and is recorded only if no ChangeAction mark is set
    /// afterwards. An empty actionId just sets the state.
    /// </summary>
    public virtual void SetState(EEntityState state, string actionId, bool ignorePlayingAction = false, float fromTime = 0.0f)
    {
        if (!String.IsNullOrEmpty(actionId))
        {
            if (!ignorePlayingAction || m_actionId != actionId)
            {
                if (m_lockAnimation && GetMarkMgr().IsNoMark(Tower.EMark.ChangeAction))
                {
                    m_actionId = actionId;
                    return;
                }
                Tower.StaticParam._ChangeAction_EventParam.actionId = actionId;
                GetEventDispatcher().DispatchEvent(Tower.EEventID.ChangeAction_Event, Tower.StaticParam._ChangeAction_EventParam);
                if (GetMarkMgr().IsNoMark(Tower.EMark.ChangeAction))
                {
                    if (IsShowMode) m_showObject.PlayAnimation(actionId, fromTime, 0.15f);
                    m_actionId = actionId;
                }
            }
        }
        m_curState = state;
    }

    private bool m_lockAnimation;
    /// <summary>
    /// Unlocking replays the remembered action with ignorePlayingAction false, so the clip held
    /// back while locked is dispatched and played now.
    /// </summary>
    protected void LockAnimation(bool value)
    {
        m_lockAnimation = value;

        if (!value)
        {
            SetState(GetState(), m_actionId, false);
        }
    }

    public EEntityState GetState()
    {
        return m_curState;
    }

    /// <summary>
    /// Ticks the activity, command and effect managers in that order and skips any that is null.
    /// </summary>
    public virtual void Update(float dt)
    {
        if (m_activityMgr != null)
        {
            m_activityMgr.Update(dt);
        }
        if (m_cmdMgr != null)
        {
            m_cmdMgr.Update(dt);
        }
        if (m_effectMgr != null)
        {
            m_effectMgr.Update(dt);
        }
    }

    protected virtual void SetEffectID(int id)
    {
        m_effectID = id;
    }

    /// <summary>
    /// Registers the model-loaded callback before SetShowMode may load a model, starts in Idle,
    /// faces m_direction instantly and reapplies the position to compute view and tile. The effect
    /// m_effectID is added unless it is -1, and its returned id is kept for GetShadowId.
    /// </summary>
    public virtual void EnterMap()
    {
        m_showObject.AddLoadedCallBack(this._OnModelLoaded);
        SetState(EEntityState.Idle, TranslateAction(EEntityAction.Idle), false, 0.0f);
        m_showObject.SetDirection(m_direction, 0.0f);

        if (this == Tower.CRole.GetInstance())
        {
            Debug.Log("EnterMap 主角位置" + GetPosition().ToString());
        }

        SetPosition(GetPosition());
        Tower.CAddViewEffectParam aveParam = Tower.StaticParam.AddEffectParam;
        aveParam.type = Tower.EViewEffectEType.Normal;
        aveParam.effectId = m_effectID;
        aveParam.forward = Vector3.up;
        aveParam.hasPos = false;
        if (m_effectID != -1)
        {
            m_ulShadow = GetEffectMgr().AddEffect(aveParam);
        }
        SetShowMode(IsShowMode);
    }

    private ulong m_ulShadow;

    public ulong GetShadowId()
    {
        return m_ulShadow;
    }

    /// <summary>
    /// Sets the flag and dispatches OnEntityShowModeChanged even for entities not registered in
    /// CEntityManager; only registered ones go on to load a model. Show mode loads m_resName;
    /// otherwise m_tempRes is loaded only when it is non-empty. Position, direction and the
    /// translated current action are then reapplied so the loaded model matches the logical state.
    /// </summary>
    public virtual void SetShowMode(bool value)
    {
        IsShowMode = value;
        GetEventDispatcher().DispatchEvent(Tower.EEventID.OnEntityShowModeChanged, null);
        if (Tower.CEntityManager.GetInstance().GetEntity(GetEntityID()) == null)
        {
            return;
        }
        IsShowMode = value;
        Tower.IntParam iParam = Tower.CClassCacheManager.New<Tower.IntParam>(null);
        iParam.value = m_entityID;
        if (IsShowMode)
        {
            m_showObject.Load(m_resName, m_tempRes, Tower.CEntityManager.GetInstance().HasEntityChecker, iParam);
        }
        else if (!String.IsNullOrEmpty(m_tempRes))
        {
            m_showObject.Load(m_tempRes, m_tempRes, Tower.CEntityManager.GetInstance().HasEntityChecker, iParam);
        }
        if (Mathf.Abs(ji - 1.0f) > 0.01f)
        {
            m_showObject.SetScale(Vector3.one * ji);
        }
        SetPosition(GetPosition());
        SetDirection(GetDirection(), 0.0f);
        SetState(GetState(), TranslateAction(m_actionId), false, 0.0f);
    }



    protected virtual void _OnModelLoaded(Tower.CGo go)
    {
        GetEventDispatcher().DispatchEvent(Tower.EEventID.EntityModelChange, null);
    }

    public string GetResName()
    {
        return m_resName;
    }

    public string GetTempResName()
    {
        return m_tempRes;
    }
    /// <summary>
    /// Cancels activities, clears effects, unloads the model and drops this entity's timers before
    /// announcing EntityLeaveMapEvent, so listeners see an entity that is already torn down.
    /// </summary>
    public virtual void LeaveMap()
    {
        m_activityMgr.CancelAllActivity();
        m_effectMgr.Clear();
        m_showObject.Unload(true);
        Tower.CTimerManager.GetInstance().RemoveObj(this, false);
        GetEventDispatcher().DispatchEvent(Tower.EEventID.EntityLeaveMapEvent, null);
    }

    public Tower.CActivityCmdMgr GetActivityCmdMgr()
    {
        return m_cmdMgr;
    }
    public Tower.CMarkManager GetMarkMgr()
    {
        return m_marker;
    }
    public Tower.CActivityManager GetActivityMgr()
    {
        return m_activityMgr;
    }
    public Tower.CViewEffectManager GetEffectMgr()
    {
        return m_effectMgr;
    }
    /// <summary>
    /// Assigns the id outside InitInstance; _OnMapLoaded and SetShowMode act only once this id is
    /// registered in CEntityManager.
    /// </summary>
    public void _SetEntityID(int entityID)
    {
        m_entityID = entityID;
    }

    public int GetEntityID()
    {
        return m_entityID;
    }
    public void SetName(string name)
    {
        m_name = name;
    }
    public string GetName()
    {
        return m_name;
    }

    /// <summary>
    /// Returns the active flag from InitInstance or SetActive, not IsShowMode.
    /// </summary>
    public bool GetIsShow()
    {
        return m_active;
    }

}
