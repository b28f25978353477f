/*
 * Drives a pet entity that follows a player and can ride its own mount object, which is kept in
 * m_petMount. InitInstance reads the active flag, owner player id and mount shape id from the
 * shared stream, then records this pet's id on the owning player if that player already exists.
 * EnterMap subscribes to global pet events, which are filtered by entity id, and to this entity's
 * own action changes; LeaveMap removes every listener registered with this object. RideOn and
 * RideDown move the visible model onto and off the mount. Visibility always follows one rule: the
 * pet is active, its player exists and the player is in show mode.
 */
using Data.Beans;
using UnityEngine;
using Data;
using Tower;
using static Tower.Resource;
public class CPet : Tower.CAttacker
{
  public class CPetStateChangeParam : Tower.IParam
  {
    public int entityId;
    public bool isActive;
    public int shapeId;
  }
  private int m_playerId;
  private bool m_isActive = true;
  private int m_shapeId;
  private int m_petMountShapeId;
  private Tower.CEntityGo m_petMount;
  public CPet()
  {

  }

  /// <summary>
  /// Takes the mount holder from the class pool on every reuse, so the pet and its mount object are
  /// created together.
  /// </summary>
  public override void FakeCtr(Tower.IParam param)
  {
    base.FakeCtr(param);
    m_playerId = 0;
    m_petMount = Tower.CClassCacheManager.New<Tower.CEntityGo>();

    InstanceProperty();
  }


  public override void InitTemplate(object data)
  {
    base.InitTemplate(data);

    // The data must be a t_skinBean; the skin id becomes the pet's current shape, and no temporary
    // resource is used.
    t_skinBean bean = (t_skinBean)data;
    this.SetResName(bean.t_model);
    this.SetTempResName(null);
    this.m_shapeId = bean.t_skin_id;
    this.SetEffectID(bean.t_effect);
  }

  public override bool InitInstance(object data)
  {
    base.InitInstance(data);
    // The reads must stay in this order to match the stream: one byte, where only 1 means active,
    // then the player id, then the mount shape id.
    m_isActive = BinaryStreamReader.Singleton.ReadByte() == 1 ? true : false;
    m_playerId = BinaryStreamReader.Singleton.ReadInt32();
    m_petMountShapeId = BinaryStreamReader.Singleton.ReadInt32();
    
    //设置playerId对应的player的petId
    CEntity entity = Tower.CEntityManager.GetInstance().GetEntity(m_playerId);
    // If the owner is not yet in the entity manager, the pet id is not set on it here.
    if (entity != null)
    {
      ((Tower.CPlayer)entity).SetPetId(m_entityID);
    }
    return true;
  }

  public override CEntity.EEntityType GetEntityType()
  {
    return CEntity.EEntityType.Pet;
  }

  public int GetPlayerId()
  {
    return m_playerId;
  }

  public bool IsActive()
  {
    return m_isActive;
  }

  public override void EnterMap()
  {
    base.EnterMap();
    // Pets never take collisions.
    this.ToggleCollider(false);
    // A nonzero mount shape id means the pet is mounted; 0 means it is not.
    if (m_petMountShapeId != 0)
    {
      RideOn();
    }
    Tower.CPlayer player = Tower.CEntityManager.GetInstance().GetEntity(m_playerId) as Tower.CPlayer;
    this.SetActive(m_isActive && player != null && player.IsShowMode);
    // Reloading the model while mounted must re-attach it to the mount, so _OnPetModelChange is
    // hooked here and removed in LeaveMap.
    m_showObject.AddLoadedCallBack(_OnPetModelChange);
    Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.PetActive, _OnSetActiveEvent, this);
    Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.PetShapeChange, _OnShapeChangeEvent, this);
    Tower.Global.g_eventDispatcher.AddEventListener(Tower.EEventID.PetMountShapeChange, _OnPetMountShapeChange, this);
    GetEventDispatcher().AddEventListener(Tower.EEventID.ChangeAction_Event, _OnActionChange, this);
  }

  public virtual void _CreateHangPointWnd()
  {
    Tower.StaticParam.CPetEventParam param = new Tower.StaticParam.CPetEventParam();
    param.m_name = GetName();
    param.m_entityId = GetEntityID();
    param.m_templateId = (int)GetTemplateID();
    HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Pet, param);
  }

  /// <summary>
  /// Action names are remapped only while mounted. For example, "PaoBu2" becomes "QiChengRun" and
  /// "HunMi" becomes "QiChengDaiJi". Unlisted names, and every name when unmounted, are returned
  /// unchanged.
  /// </summary>
  public override string TranslateAction(string action)
  {
    if (m_petMountShapeId != 0)
    {
      if (action == "DaiJi1" || action == "DaiJi2")
      {
        return "QiChengDaiJi";
      }

      if (action == "PaoBu1" || action == "PaoBu2")
      {
        return "QiChengRun";
      }

      if (action == "HunMi")
      {
        return "QiChengDaiJi";
      }
    }

    return action;
  }

  public override void LeaveMap()
  {
    base.LeaveMap();
    // Detaches the model and unloads the mount before the listeners are removed.
    RideDown();
    m_showObject.RemoveLoadedCallBack(_OnPetModelChange);
    Tower.Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
    GetEventDispatcher().RemoveEventListenerOfObj(this);
  }

  public override void SetActive(bool value)
  {
    base.SetActive(value);
    // The mount is shown and hidden together with the pet.
    m_petMount.SetActive(value);
  }

  public override void SetViewPosition(Vector3 pos)
  {
    // While mounted, the model is parented to the mount, so the mount is moved instead of the
    // model.
    m_viewPos = pos;
    if (m_petMountShapeId != 0)
    {
      m_petMount.SetPosition(m_viewPos);
      return;
    }
    m_showObject.SetPosition(m_viewPos);
  }

  public override void SetDirection(Vector3 direction, float tween = 0.1f)
  {
    if (m_petMountShapeId != 0)
    {
      // Stores the direction here because the base call is skipped when mounted, and turns the
      // mount instead.
      m_direction = direction;
      m_petMount.SetDirection(direction, tween);
      return;
    }
    base.SetDirection(direction, tween);
  }

  void _OnActionChange(Tower.IParam param)
  {
    if (m_petMountShapeId != 0)
    {
      // Mirrors every action of the mounted pet onto the mount's animation, with a 0.15 blend.
      Tower.StaticParam.ChangeAction_EventParam p = param as Tower.StaticParam.ChangeAction_EventParam;
      string action = p.actionId;
      m_petMount.PlayAnimation(action, 0.0f, 0.15f);
    }
  }
  protected void _OnPetModelChange(Tower.CGo go)
  {
    // Re-parents the newly loaded model onto the mount by dismounting and mounting again.
    if (m_petMountShapeId != 0)
    {
      RideDown();
      RideOn();
    }
  }

  protected void _OnSetActiveEvent(Tower.IParam p)
  {
    // These events are broadcast globally, so each pet ignores those for other entity ids.
    CPet.CPetStateChangeParam param = p as CPet.CPetStateChangeParam;
    if (param.entityId != m_entityID)
    {
      return;
    }

    Tower.CPlayer player = Tower.CEntityManager.GetInstance().GetEntity(m_playerId) as Tower.CPlayer;
    m_isActive = param.isActive;
    this.SetActive(m_isActive && player != null && player.IsShowMode);
    // Only the local role's own pet re-dispatches the change for Lua; the pooled parameter is
    // returned to the pool right after dispatch.
    if (m_playerId == Tower.CRole.GetInstance().GetEntityID())
    {
      Tower.BoolParam pa = Tower.CClassCacheManager.New<Tower.BoolParam>();
      pa.value = m_isActive;
      Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.PetActiveForLua, pa);
      Tower.CClassCacheManager.Delete(pa);
    }
  }

  protected void _OnShapeChangeEvent(Tower.IParam p)
  {
    CPet.CPetStateChangeParam param = p as CPet.CPetStateChangeParam;
    if (param.entityId != m_entityID)
    {
      return;
    }
    // Stores the new shape and reloads the model from that skin's config; the Lua notice is sent
    // only for the local role's pet.
    m_shapeId = param.shapeId;
    t_skinBean t_skin = ConfigBean.getBean<t_skinBean, int>(m_shapeId);
    ChangeModel(true, t_skin.t_model);
    if (m_playerId == Tower.CRole.GetInstance().GetEntityID())
    {
      Tower.IntParam pa = Tower.CClassCacheManager.New<Tower.IntParam>();
      pa.value = m_shapeId;
      Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.PetShapeChangeForLua, pa);
      Tower.CClassCacheManager.Delete(pa);
    }
  }

  protected void _OnPetMountShapeChange(Tower.IParam p)
  {
    Tower.StaticParam.CMountParam param = p as Tower.StaticParam.CMountParam;

    if (param.entityId != m_entityID)
    {
      return;
    }

    // The new id is stored before dismounting. If it is 0, RideDown runs and RideOn returns at
    // once, so the pet ends up unmounted.
    m_petMountShapeId = param.shapeId;
    RideDown();
    RideOn();
    if (m_playerId == Tower.CRole.GetInstance().GetEntityID())
    {
      Tower.IntParam pa = Tower.CClassCacheManager.New<Tower.IntParam>();
      pa.value = m_petMountShapeId;
      Tower.Global.g_eventDispatcher.DispatchEvent(Tower.EEventID.PetMountShapeChangeForLua, pa);
      Tower.CClassCacheManager.Delete(pa);
    }
  }

  public void RideOn()
  {
    if (m_petMountShapeId == 0)
    {
      return;
    }

    // While the shape id is nonzero, SetPosition and SetDirection route through the mount
    // overrides, so these calls place the mount at the pet's position and facing. The model is
    // then zeroed before being parented to the mount.
    m_effectMgr.Refresh();
    SetPosition(GetPosition());
    SetDirection(GetDirection(), 0);
    m_showObject.SetPosition(Vector3.zero, true);
    m_showObject.SetRotation(Vector3.zero, true);
    // Replays the current state so the mounted action names from TranslateAction take effect.
    SetState(GetState(), TranslateAction(m_actionId));
        t_skinBean t_skin = ConfigBean.getBean<t_skinBean, int>(m_petMountShapeId);

    if (t_skin != null)
    {
      string petModel = t_skin.t_model;
      // Attaches the model at the skin's t_point on the mount, then loads the mount model with a
      // pooled parameter that carries this entity's id.
      m_showObject.SetParent(m_petMount, t_skin.t_point);
      Tower.IntParam param = Tower.CClassCacheManager.New<Tower.IntParam>();
      param.value = m_entityID;
      m_petMount.Load(petModel, null, Tower.CEntityManager.GetInstance().HasEntityChecker, param);
    }
    // Mount visibility follows the pet's visibility even when the skin lookup fails.
    Tower.CPlayer player = Tower.CEntityManager.GetInstance().GetEntity(m_playerId) as Tower.CPlayer;
    m_petMount.SetActive(m_isActive && player != null && player.IsShowMode);
  }

  public void RideDown()
  {
    m_effectMgr.Refresh();
    // Unparents the model, then restores its world position and facing from the entity's own
    // values.
    m_showObject.SetParent(null);
    SetPosition(GetPosition());
    m_showObject.SetDirection(-GetDirection(), 0);
    m_showObject.SetDirection(GetDirection(), 0);
    // Replays the current state with the action name translated for the current shape id.
    SetState(GetState(), TranslateAction(m_actionId), true);
    
    m_petMount.Unload(true);
  }

  public int GetPetSkinId()
  {
    return m_shapeId;
  }
}
