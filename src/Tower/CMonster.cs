/*
 * Controls a monster entity: its type, health-bar count, portrait, boss owner and exclusive role
 * name. InitTemplate fills the static data from a t_monsterBean, and InitInstance reads the owner
 * and rage values from the shared stream and listens for owner changes. EnterMap registers the
 * monster on the minimap and, in show mode only, loads the shake settings, fades the model in and
 * may open a hang-point window. Each hit restarts a timer-driven shake around the view position,
 * which ends by restoring that position. LeaveMap reverses the minimap, window and listener setup.
 */
using Data.Beans;
using DG.Tweening;
using UnityEngine;
using System;
using System.Globalization;
namespace Tower
{
  class CMonster : CAttacker
  {
    public enum EMonsterType
    {
      smallMonster = 1,
      eliteMonster,
      bossMonster,
    }
    EMonsterType m_monsterType;//怪物类型
    int m_life_number;  //显示几条血条
    string m_head;  //怪物头像
    string m_head_atlas;
    int m_ownerId;  //boss拥有者id
    int m_nuQiValue;    //玩家因成为boss而获得的怒气值
    string m_exclusiveRoleName;   //专属角色姓名
    public CMonster()
    {

    }

    public override CEntity.EEntityType GetEntityType()
    {
      return CEntity.EEntityType.Monster;
    }

    public override void FakeCtr(IParam param)
    {
      base.FakeCtr(param);
      m_monsterType = EMonsterType.smallMonster;
      m_life_number = 1;
      m_head = string.Empty;
      m_head_atlas = string.Empty;
      m_ownerId = -1;
    }

    public override bool InitInstance(object data)
    {
      base.InitInstance(data);

      //是否有归属玩家
      int isOwner = BinaryStreamReader.Singleton.ReadInt32();
      // The stream always carries an owner slot. If the flag is 1, the slot is the owner id;
      // otherwise it is read and dropped so that the following reads stay aligned.
      if (1 == isOwner)
      {
        m_ownerId = BinaryStreamReader.Singleton.ReadInt32();
      }
      else
      {
        BinaryStreamReader.Singleton.ReadInt32();
      }

      m_nuQiValue = BinaryStreamReader.Singleton.ReadInt32();
      m_exclusiveRoleName = BinaryStreamReader.Singleton.ReadString();

      // Registered here and removed in LeaveMap, so the listener lives from instance setup until
      // the monster leaves the map.
      GetEventDispatcher().AddEventListener(EEventID.BossOwnerChange, OnBossChange, this);


      return true;
    }

    void OnBossChange(IParam obj)
    {
      StaticParam.CBossOwnerChangeParam param = (StaticParam.CBossOwnerChangeParam)obj;
      // When this boss's owner changes, the event is forwarded to the new owner's own dispatcher
      // if that player is loaded; m_ownerId is updated even when the player is not loaded.
      if (param.m_BossId == GetEntityID())
      {
        m_ownerId = param.m_OwnerId;
        CPlayer player = CEntityManager.GetInstance().GetEntity(m_ownerId) as CPlayer;
        if(null != player)
        {
          player.GetEventDispatcher().DispatchEvent(EEventID.BossOwnerChange, param);
        }
      }
    }
    public override void EnterMap()
    {
      StaticParam.CMiniMapParam param = new StaticParam.CMiniMapParam();
      param.entityID = GetEntityID();
      param.entityType = (int)GetEntityType();
      // The minimap is told before base.EnterMap, and every monster is added whether or not it is
      // in show mode.
      Global.g_eventDispatcher.DispatchEvent(EEventID.MiniMapAddEntity, param);


      GetEventDispatcher().AddEventListener(EEventID.BeAttackedEvent, _OnBeAttacked, this);
      base.EnterMap();

      if (!IsShowMode)
        return;

      
      t_globalBean globalBean = ConfigBean.getBean<t_globalBean, int>(10254);
      if (globalBean != null)
      {
        // The string must split on '+' into exactly three parts: shake count, offset and interval.
        // Otherwise the defaults 7, 0.04 and 0.04 are kept. A part that fails to parse sets its
        // field to 0.
        string[] strs = globalBean.t_string_param.Split('+');
        if (strs.Length == 3)
        {
          int.TryParse(strs[0], out m_basTime);
          float.TryParse(strs[1], NumberStyles.Float, CultureInfo.InvariantCulture, out m_basOffset);
          float.TryParse(strs[2], NumberStyles.Float, CultureInfo.InvariantCulture, out m_basDelta);
        }
      }

      float alpha = 0;
      t_globalBean fadeGlobalBean = ConfigBean.getBean<t_globalBean, int>(10164);
      if (fadeGlobalBean != null)
      {
        //显示模式的怪物，在设置透明，淡入
        float time = 0.001f * fadeGlobalBean.t_int_param;
        m_showObject.SetTransparent(0.0f);
        DOTween.To(() => alpha,
        x =>
        {
          alpha = x;
          //dotween会锁定entity的id，所以一定要做有效Entity的判断
          if (CEntityManager.GetInstance().GetEntity(GetEntityID()) != null)
            m_showObject.SetTransparent(alpha);
        }, 1.0f, time);
      }


      t_monsterBean bean = ConfigBean.getBean<t_monsterBean, int>(GetTemplateID<int>());
      // The hang-point window opens only when the config's t_life_show is 1 and the monster shares
      // the local role's comp id.
      if (bean.t_life_show == 1 && GetCompId() == CRole.GetInstance().GetCompId())
      {
        StaticParam.sMonsterSelectParam.isGlobal = false;
        StaticParam.sMonsterSelectParam.m_MonsterEntId = GetEntityID();
        LuaBrigde.GetInstance().OpenWindow("InGame/MonsterHangPointWnd", "Wnd_hangPoint_monster", StaticParam.sMonsterSelectParam);
      }
    }
    #region 被击时的 对象震动
    private ulong m_basTimerId = 0;
    private int m_basTime = 7;
    private float m_basDelta = 0.04f;
    private float m_basOffset = 0.04f;
    private int m_nowTime = 0;
    void _OnBeAttacked(IParam p)
    {
      m_nowTime = 0;
      if (m_basTimerId > 0)
      {
        CTimerManager.GetInstance().RemoveId(m_basTimerId);
      }
      // Any running shake is cancelled and restarted. The first tick is delayed by a random 0 to
      // 0.1 seconds, and ticks come every m_basDelta, with m_basTime as the count.
      m_basTimerId = CTimerManager.GetInstance().AddTimer(UnityEngine.Random.Range(0f, 0.1f), m_basDelta, m_basTime,
        this, _OnBeAttackedShake);
    }

    void _OnBeAttackedShake(IParam p)
    {
      // The index cycles 0, 1, 2. Since basPos sits one offset behind the view position, these
      // place the model at the view position, two offsets behind it, and one offset behind it.
      // With m_basTime 7, calls 1 to 6 move the model and the 7th restores it.
      int index = m_nowTime % 3;
      m_nowTime = m_nowTime+1;
      if (m_nowTime == m_basTime)
      {
        m_basTimerId = 0;
        //必须还原初值
        m_showObject.SetPosition(GetViewPosition());
        return;
      }

      Vector3 basPos = GetViewPosition() - m_basOffset * m_showObject.GetDirection();
      if (0 == index)
      {
        m_showObject.SetPosition(basPos + m_basOffset * m_showObject.GetDirection());
      }
      else if (1 == index)
      {
        m_showObject.SetPosition(basPos - m_basOffset * m_showObject.GetDirection());
      }
      else
      {
        m_showObject.SetPosition(basPos);
      }
    }
    #endregion
    public override void LeaveMap()
    {
      StaticParam.CMiniMapParam param = new StaticParam.CMiniMapParam();
      param.entityID = GetEntityID();
      param.entityType = (int)GetEntityType();
      Global.g_eventDispatcher.DispatchEvent(EEventID.MiniMapRemoveEntity, param);
      // Dispatches the hang-point removal on this entity before its listeners are removed.
      _RemoveHangPointWnd();
      GetEventDispatcher().RemoveEventListener(EEventID.BeAttackedEvent, _OnBeAttacked, this);
      GetEventDispatcher().RemoveEventListener(EEventID.BossOwnerChange, OnBossChange, this);
      base.LeaveMap();
    }

    public override void InitTemplate(object data)
    {
      base.InitTemplate(data);

      t_monsterBean bean = data as t_monsterBean;
      if (bean == null)
      {
        Debuger.Err("没有找到该Monster");
        return;
      }
      SetResName(bean.t_resources_name);
      SetTempResName(bean.t_resources_tidai);
      SetEffectID(bean.t_effect);
      // Only positive scales are applied, as a percentage; for example 150 gives 1.5, and 0 or
      // less keeps the current value.
      if (bean.t_scale > 0)
      {
        this.ji = bean.t_scale / 100.0f;
      }
      m_monsterType = (EMonsterType)bean.t_type;
      m_life_number = bean.t_life_number;
      m_head = bean.t_head;
      m_head_atlas = bean.t_head_atlas;
      SetLevel(bean.t_level);
      SetName(bean.t_name);
    }
    public virtual void _CreateHangPointWnd()
    {
    }

    public void _RemoveHangPointWnd()
    {
      GetEventDispatcher().DispatchEvent(EEventID.RemoveMonsterHangPoint, null);
    }

    public int GetBloodNum()
    {
      return m_life_number;
    }

    public int GetOwner()
    {
      return m_ownerId;
    }

    public EMonsterType GetMonsterType()
    {
      return m_monsterType;
    }

    public void GetHead(out string atlas, out string head)
    {
      atlas = m_head_atlas;
      head = m_head;
    }

    public override bool BuffAble(CEntity entity)
    {
      // Monsters may buff only monsters and debuff only players.
      if (entity is CMonster)
      {
        return true;
      }
      return false;
    }

    public override bool DebuffAble(CEntity entity)
    {
      if (entity is CPlayer)
      {
        return true;
      }
      return false;
    }

    public int GetBossNuQiValue()
    {
      return m_nuQiValue;
    }

    public string GetExclusiveRoleName()
    {
      return m_exclusiveRoleName;
    }
    public void SetExclusiveRoleName(string name)
    {
      m_exclusiveRoleName = name;
    }
  }
}
