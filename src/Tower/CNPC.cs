/*
 * Controls an NPC entity that the local role visits by selecting it and walking within range.
 * InitInstance reads a '+'-separated function id list, the spawner id, extra data and an
 * interaction flag from the shared stream. Selection and each role position change decide whether
 * the role is close enough. Update then waits for the role to be idle, and after a 0.1 second
 * delay plays the NPC sound, calls Lua "VisitNpc" with the spawner id and turns both to face each
 * other. EnterMap and LeaveMap announce the NPC with its ids, and also set up or remove its
 * listeners and name hang point.
 */
using System;
using Data.Beans;
using UnityEngine;

namespace Tower
{
  #region NPC UI中使用的 结构体
  public class CNPCParam : IParam
  {
    public int npcId;
    public int entityId;
    public int spawerId;
    public int[] funId;
  }
  public class CNPCHangPointParam : IParam
  {
    public int npcEntityId;
    public int spawerId;
    public string scriptName;
    public string wndName;
    public string npcName;
    public string bangName;
    public bool flag;
    public object obj;
    public int title;
    public int vip;

    /// <summary>
    /// Resets the pooled parameter's fields on each reuse, with title set to -1 and vip to 0.
    /// </summary>
    public override void FakeCtr(IParam param)
    {
      base.FakeCtr(param);
      scriptName = null;
      wndName = null;
      npcName = null;
      bangName = null;
      flag = false;
      obj = null;
      title = -1;
      vip = 0;
    }
  }
  #endregion
  public class CNPC : CEntity
  {
    public enum FunctionType
    {
      Task = 1,//任务
      Mount = 2,//坐骑
      Practice = 3,//修炼
      Matchmaker = 4,//红娘
    }
    int m_npcId;
    int m_spawerId ;
    int m_type;
    int []m_functionId;
    bool m_select;
    bool m_visitNpc;
    float m_distance;
    /// <summary>
    /// A pooled hang-point parameter, taken in FakeCtr, refilled in _CreateHangPointWnd and
    /// returned in FakeDtr.
    /// </summary>
    private CNPCHangPointParam p = null;
    int m_audio;
    string m_audioName;
    string m_extraData;
    int m_interactionFlag;//动作Id

    //初始化距离限制
    public CNPC()
    {
      t_globalBean bean = ConfigBean.getBean<t_globalBean, int>(10070);
      if (bean != null)
      {
        // The config value is in hundredths; for example 150 gives a visit range of 1.5, and 1.1
        // is used when the config is absent.
        m_distance = bean.t_int_param / 100.0f;
      }
      else
      {
        m_distance = 1.1f;
      }
    }

    public override CEntity.EEntityType GetEntityType()
    {
      return CEntity.EEntityType.Npc;
    }

    public override void FakeCtr(IParam param)
    {
      base.FakeCtr(param);
      m_select = false;
      m_npcId = 0;
      m_functionId = null;
      m_visitNpc = false;
      p = CClassCacheManager.New<CNPCHangPointParam>();
    }

    public override void FakeDtr()
    {
      base.FakeDtr();
      if (p != null)
      {
        CClassCacheManager.Delete(p);
      }
    }

    public int GetNPCID()
    {
      // A 0 id is filled lazily from the template id on first use.
      if (m_npcId == 0)
      {
        m_npcId = (int)GetTemplateID();
      }
      return m_npcId;
    }

    public int GetSpawerId()
    {
      return m_spawerId;
    }

    public int[] GetFunctionID()
    {
      return m_functionId;
    }

    public bool GetAttackSign()
    {
      return false;
    }

    public string GetExtraData()
    {
      return m_extraData;
    }

    public int GetInteractionFlag()
    {
      return m_interactionFlag;
    }

    public void SetInteractionFlag(int interactionId)
    {
      m_interactionFlag = interactionId;
    }

    public override bool InitInstance(object data)
    {
      base.InitInstance(data);

      string str = BinaryStreamReader.Singleton.ReadString();
      // A null or empty string leaves m_functionId null.
      if (!string.IsNullOrEmpty(str))
      {
        try
        {
          if (str == "7")
          {
            // The value "7" also zeroes the facing, and it is still parsed into the list as {7}.
            m_direction.Set(0, 0, 0);
          }
          string[] funIds = str.Split('+');
          m_functionId = new int[funIds.Length];
          for (int i = 0; i < funIds.Length; i++)
          {
            // For example, "1+3" gives {1, 3}. A bad part such as in "1+x" is logged and leaves
            // {1, 0}, with the array already allocated.
            m_functionId[i] = int.Parse(funIds[i]);
          }
        }
        catch (Exception e)
        {
          Debuger.Err(e.Message, e.StackTrace);
          Debuger.Err(str);
        }
      }

      // These reads run even after a parse error, so the stream stays aligned.
      m_spawerId = BinaryStreamReader.Singleton.ReadInt32();
      m_extraData = BinaryStreamReader.Singleton.ReadString(); 
      m_interactionFlag = BinaryStreamReader.Singleton.ReadInt32();
      return true;
    }

    public override void InitTemplate(object data)
    {
      base.InitTemplate(data);

      if (data != null)
      {
        t_npcBean bean = (t_npcBean)data;
        SetResName(bean.t_model);
        SetName(bean.t_name);
        SetTempResName(bean.t_model_temp);
        SetEffectID(bean.t_effect);
        if (bean.t_scale > 0)
        {
          this.ji = bean.t_scale / 100.0f;
        }
        m_type = bean.t_npc_type;
        m_audioName = bean.t_npc_sound;
      }
      else
      {
        // A missing template is only logged, so the NPC keeps its base values.
        Debuger.Err("没有找到该NPC", m_npcId);
      }
    }

    public override void EnterMap()
    {
      base.EnterMap();
      GetEventDispatcher().AddEventListener(EEventID.EntityModelChange, OnModelLoaded, this);
      GetEventDispatcher().AddEventListener(EEventID.EntitySelect_Event, _SelectNPC, this);
      Global.g_eventDispatcher.AddEventListener(EEventID.RolePosChange_Event, _RoleNPCDistance, this);

      // The pooled three-value parameter carries the NPC id, entity id and spawner id, and is
      // returned right after dispatch.
      ThreeParam<int, int, int> data = CClassCacheManager.New<ThreeParam<int, int, int>>();
      data.value1 = GetNPCID();
      data.value2 = GetEntityID();
      data.value3 = GetSpawerId();
      Global.g_eventDispatcher.DispatchEvent(EEventID.NpcEnterMap, data);
      CClassCacheManager.Delete(data);
      _CreateHangPointWnd();
    }

    public void OnModelLoaded(IParam pa)
    {
      // Puts the loaded model on the "TopEntity" layer each time the model changes.
      m_showObject.GetRealObj().layer = UnityEngine.LayerMask.NameToLayer("TopEntity");
    }
    public override void LeaveMap()
    {
      // The global position listener is removed separately because only this entity's own
      // dispatcher is cleared by object here.
      GetEventDispatcher().RemoveEventListenerOfObj(this);
      Global.g_eventDispatcher.RemoveEventListener(EEventID.RolePosChange_Event, _RoleNPCDistance, this);
      _RemoveHangPointWnd();

      ThreeParam<int, int, int> data = CClassCacheManager.New<ThreeParam<int, int, int>>();
      data.value1 = GetNPCID();
      data.value2 = GetEntityID();
      data.value3 = GetSpawerId();
      Global.g_eventDispatcher.DispatchEvent(EEventID.NpcLeaveMap, data);
      CClassCacheManager.Delete(data);
      base.LeaveMap();
    }

    public override void Update(float dt)
    {
      base.Update(dt);

      if (m_visitNpc)
      {
        //在移动过程中不去深圳
        if((CRole.GetInstance().GetActivityMgr().GetFirstActivity() as CRoleIdleActivity) == null)
        {
          return;
        }
        m_visitNpc = false;
        m_select = false;
        CTimerManager.GetInstance().RemoveObj(this);
        CTimerManager.GetInstance().AddDelay(0.1f, this, _VisitNPCDeal);
      }
    }

    void _VisitNPCDeal(IParam obj)
    {
      // The sound starts only if the NPC has a sound name and its previous sound handle is no
      // longer playing.
      if (m_audioName != string.Empty && !CAudioManager.GetInstance().IsPlaying(m_audio))
      {
        m_audio = CAudioManager.GetInstance().PlayEffect(m_audioName);
      }
      _VisitNPC();
      //生硬的对方面向我
      CRole role = CRole.GetInstance();
      SetDirection(role.GetPosition() - GetPosition(), 0.1f);
      role.SetDirection(GetPosition() - role.GetPosition(), 0.1f);
    }
    void _RoleNPCDistance(IParam obj = null)
    {
      if (!m_select)
        return;
      // Compares the distance between NPC and role with m_distance. For example, with a range of
      // 1.1, a role 1.0 away sets the visit flag, and a role 1.2 away clears it.
      Vector3 currentPos = GetPosition();
      Vector3 npcPos = CRole.GetInstance().GetPosition();
      float offset = Vector3.Distance(currentPos, npcPos);
      if (offset <= m_distance && m_select)
      {
        m_visitNpc = true;
      }
      else
      {
        m_visitNpc = false;
      }
    }

    void _VisitNPC()
    {
      LuaBrigde.GetInstance().CallLua("VisitNpc", GetSpawerId());
      m_visitNpc = false;
    }

    private void _SelectNPC(IParam obj)
    {
      StaticParam.CEntitySelectParam param = (StaticParam.CEntitySelectParam)obj;
      int targetId = param.m_targetId;
      if (targetId == GetEntityID())
      {
        //选中
        m_select = true;
        _RoleNPCDistance(null);
      }
      else
      {
        //未被选中不能触发NPC事件
        m_select = false;
      }
    }

    private void _CreateHangPointWnd()
    {
      p.scriptName = "NPC/NPCNameWnd";
      p.wndName = "wnd_hangPoint_npc";
      p.flag = false;
      p.obj = this;
      p.npcName = m_name;
      p.npcEntityId = GetEntityID();
      p.spawerId = GetSpawerId();
      HangPointManager.GetInstance().CreateHangPoint(EHangPointType.Npc, p);
    }

    private void _RemoveHangPointWnd()
    {
      // Dispatches RemoveEntity with no parameter on this entity's own dispatcher.
      GetEventDispatcher().DispatchEvent(EEventID.RemoveEntity, null);
    }
  }
}
