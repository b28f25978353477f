/*
 * Controls the role's fighting around a gang war flag as a CAIHangUp subclass whose target choice
 * depends on a state from 1 to 5, set by Initialize and updated by flag-change events. Initialize
 * reads the clone's dungeon template for the flag monster, the collection, the deliver NPC and the
 * guard position, then centres the hang-up area on the flag. _SelectBestTarget, called with a
 * candidate entity, prefers a player picked by the user and otherwise applies the rule for the
 * current state. In the delivery states it hands a target to CPlayerInput. Global and collection
 * listeners live from Initialize to Stop, while the skill and map-enter listeners follow pause and
 * resume.
 */
using System;
using System.Globalization;
using UnityEngine;
using Data.Beans;

namespace Tower
{	
	/// <summary>
	/// Carries the flag position (zero means the template's flag place), the state, the clone id
	/// and the flag owner's entity id.
	/// </summary>
	public class CGangWarParam:CNewAIParam
	{
		public Vector3 targetPos;
		public int state;
		public int cloneId;
		public int flagOwner;
	}
		
	public class CAICutFlag : CAIHangUp
	{
		private int m_inputTargetId;
		private int m_state; //1:攻击旗子 2:攻击闪烁玩家 3:去交旗 4:交旗寻路 5:回去守旗
		private int m_cloneId;
		/// <summary>
		/// Holds -1 until an entity search in _GetDeliverNPCEntityID finds a match.
		/// </summary>
		private int m_finishNPCEntityId;
		private int m_deliverNPCId;
		private int m_flagId;
		private int m_flagOwnerId;
		private Vector3 m_npcPos;
		private Vector3 m_guardPos;
		private int m_collectionId;
		private bool m_isCollection;
		/// <summary>
		/// Distance within which reaching the deliver NPC finishes the AI.
		/// </summary>
		private float m_distance;
		
		public override void Initialize (CNewAIParam param)
		{
			base.Initialize (param);
			
			m_isCollection = false;
			var p = param as CGangWarParam;
			m_state = p.state;
			
			m_cloneId = p.cloneId;
			m_flagOwnerId = p.flagOwner;
			var dung = ConfigBean.getBean<t_dungeonBean,int>(m_cloneId);
			m_deliverNPCId = dung.t_flag_master;
			m_collectionId = dung.t_collection_id;
			m_flagId = dung.t_flag_id;
			// Template positions are "x,y,z" strings parsed with the invariant culture, so a
			// decimal point reads the same on every locale; each result then passes through
			// FixMapPos.
			string[] np = dung.t_master_place.Split(',');		
            m_npcPos.Set(float.Parse(np[0], CultureInfo.InvariantCulture), float.Parse(np[1], CultureInfo.InvariantCulture), float.Parse(np[2], CultureInfo.InvariantCulture));
			CMapSetting.FixMapPos(ref m_npcPos);
			string[] gp = dung.t_revive.Split(',');		
            m_guardPos.Set(float.Parse(gp[0], CultureInfo.InvariantCulture), float.Parse(gp[1], CultureInfo.InvariantCulture), float.Parse(gp[2], CultureInfo.InvariantCulture));
            CMapSetting.FixMapPos(ref m_guardPos);

            // The global value is divided by 100: a t_int_param of 300 gives a distance of 3.
            var cell = ConfigBean.getBean<t_globalBean, int>(10070);
            m_distance = cell.t_int_param/ 100f;
			if(p.targetPos != Vector3.zero)  // 有旗子位置的话 从界面
			{
				SetCenter(p.targetPos);
			}
			else  //新的旗子
			{
				// Without a given position, the template flag place is used, shifted one unit
				// along x before fixing.
				string[] fp = dung.t_flag_place.Split(',');		
                Vector3 targetPos = new Vector3();
				targetPos.Set(float.Parse(fp[0], CultureInfo.InvariantCulture), float.Parse(fp[1], CultureInfo.InvariantCulture), float.Parse(fp[2], CultureInfo.InvariantCulture));
				targetPos += new Vector3(1,0,0);
				CMapSetting.FixMapPos(ref targetPos);
				SetCenter(targetPos);  //有旗子位置 

			}
			
			Global.g_eventDispatcher.AddEventListener(EEventID.StopGangWarAI,_OnStopAI,this);
			Global.g_eventDispatcher.AddEventListener(EEventID.GangWarFlagChange,_FlagChange,this);
			Global.g_eventDispatcher.AddEventListener(EEventID.EntitySelect_Event, _OnEntitySelected, this);
			m_entity.GetEventDispatcher().AddEventListener(EEventID.RemoveCollection, _OverAi, this);
			m_entity.GetEventDispatcher().AddEventListener(EEventID.StartCollection, _StartAi, this);
		}
		
		/// <summary>
		/// Replaces the base registration instead of extending it; _RemoveEventListeners removes
		/// these two listeners and also clears timers owned by this AI.
		/// </summary>
		protected override void _AddEventListeners()
		{
			m_entity.GetEventDispatcher().AddEventListener(EEventID.UseSkillSuccess_Event, _OnSkillUsed, this);
			m_entity.GetEventDispatcher().AddEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);
		}
		
		/// <summary>
		/// Resuming only clears the paused flag and adds the two entity listeners again.
		/// </summary>
		protected override void _Resume ()
		{
			m_paused = false;
			_AddEventListeners();
		}
		
		private void _OnStopAI(IParam obj)
		{
			m_finished = true;
		}
		
		protected override void _RemoveEventListeners()
		{
			CTimerManager.GetInstance().RemoveObj(this);
			m_entity.GetEventDispatcher().RemoveEventListener(EEventID.UseSkillSuccess_Event,_OnSkillUsed,this);
            m_entity.GetEventDispatcher().RemoveEventListener(EEventID.RoleEnterMap_Event, _RoleEnterMap, this);
		}
		
		/// <summary>
		/// Stop announces GangWarToggleEvent and removes the listeners that Initialize added.
		/// </summary>
		public override void Stop()
		{
			base.Stop();
			Global.g_eventDispatcher.DispatchEvent(EEventID.GangWarToggleEvent);
			Global.g_eventDispatcher.RemoveEventListener(EEventID.StopGangWarAI,_OnStopAI,this);
			Global.g_eventDispatcher.RemoveEventListener(EEventID.GangWarFlagChange,_FlagChange,this);
			Global.g_eventDispatcher.RemoveEventListener(EEventID.EntitySelect_Event, _OnEntitySelected, this);
			m_entity.GetEventDispatcher().RemoveEventListener(EEventID.RemoveCollection, _OverAi, this);
			m_entity.GetEventDispatcher().RemoveEventListener(EEventID.StartCollection, _StartAi, this);
		}
		
		/// <summary>
		/// Unlike Initialize, this uses the template flag place without the one-unit x shift.
		/// </summary>
		private void _FlagChange(IParam obj)
		{
			CGangWarParam p = obj as CGangWarParam;
			if(p.targetPos != Vector3.zero)
			{
				SetCenter(p.targetPos);
			}
			else
			{
				var dung = ConfigBean.getBean<t_dungeonBean,int>(m_cloneId);
				string[] fp = dung.t_flag_place.Split(',');		
                Vector3 targetPos = new Vector3();
				targetPos.Set(float.Parse(fp[0], CultureInfo.InvariantCulture), float.Parse(fp[1], CultureInfo.InvariantCulture), float.Parse(fp[2], CultureInfo.InvariantCulture));
				CMapSetting.FixMapPos(ref targetPos);
				SetCenter(targetPos);  //有旗子位置
			}
			m_flagOwnerId = p.flagOwner;
			m_state = p.state;
		}
		
		private void _OnEntitySelected(IParam param)
		{
			m_inputTargetId = (param as StaticParam.CEntitySelectParam).m_targetId;
		}
				
		/// <summary>
		/// A user-selected living player that the role may debuff wins in every state. Otherwise,
		/// state 1 takes the flag monster within m_range of the centre. State 2 first centres on
		/// the flag owner, then takes any living, debuffable player in range.
		/// </summary>
		protected override bool _SelectBestTarget(CEntity entity, IParam Param)
		{
			if(m_inputTargetId != 0)
			{
				CPlayer input = CEntityManager.GetInstance().GetEntity(m_inputTargetId) as CPlayer;
				if(input!=null && !input.IsDead()
					&& (m_entity as CRole).DebuffAble(input))
				{
					m_targetId = m_inputTargetId;
					return true;
				}
				
			}
			if(m_state == 1)
			{
				if(entity == m_entity)
					return false;
				if(Vector3.Distance(entity.GetPosition(),m_centerPos) > m_range)
					return false;
				CMonster mo = entity as CMonster;  //这个boss偏离正位
				if(mo!=null&&mo.GetTemplateID<int>() == m_flagId)
				{					
					m_targetId = entity.GetEntityID();
					return true;
				}
			}
			else if(m_state == 2)
			{
				if(m_flagOwnerId!=0)
				{
					CPlayer owner = CEntityManager.GetInstance().GetEntity(m_flagOwnerId) as CPlayer;
					if(owner != null)
						SetCenter(owner.GetPosition());
				}
				if(entity == m_entity)
					return false;
				if(Vector3.Distance(entity.GetPosition(),m_centerPos) > m_range)
					return false;
				
				CPlayer p = entity as CPlayer;
				if(p!=null && !p.IsDead()
					&& (m_entity as CRole).DebuffAble(p))
				{
					m_targetId = entity.GetEntityID();
					return true;
				}
			}
			else if(m_state == 3)
			{
				// State 3 attacks the flag owner when possible. Only if that fails and the role is
				// not collecting is the target cleared and the collection entity handed to
				// CPlayerInput; state 3 returns true either way.
				if(m_flagOwnerId!=0)
				{
					CPlayer p = CEntityManager.GetInstance().GetEntity(m_flagOwnerId) as CPlayer;
					if(p!=null && !p.IsDead()
						&& (m_entity as CRole).DebuffAble(p))
					{
						m_targetId = m_flagOwnerId;
						return true;
					}
				}
				if(!((CRole.GetInstance().GetActivityMgr().GetFirstActivity()) is CCollectionActivity))
                {
                    m_targetId = 0;
                    CPlayerInput.GetInstance().SetTarget(_GetDeliverNPCEntityID(1), false);
				}
			   return true;
			}
			else if(m_state == 4)
			{
				// State 4 moves the centre to the deliver NPC and targets it.
				// _GetDeliverNPCEntityID gives -1 until the role is within m_distance, and
				// finishes the AI once it is.
				m_targetId = 0;
                SetCenter(m_npcPos);
                CPlayerInput.GetInstance().SetTarget(_GetDeliverNPCEntityID(2),false);
				return true;
			}
			else if(m_state == 5)
			{
                // State 5 only centres on the guard position.
                SetCenter(m_guardPos);
			    return true;
			}
			return false;
		}
				
		/// <summary>
		/// Type 1 looks for the collection and any other type looks for the deliver NPC; the visit
		/// callback writes the match into m_finishNPCEntityId.
		/// </summary>
		private int _GetDeliverNPCEntityID(int type)
		{
			m_finishNPCEntityId = -1;
			if(type == 1)
				CEntityManager.GetInstance().VisitEntity(_GetCollection);
			else
				CEntityManager.GetInstance().VisitEntity(_GetDeliverNPC);
			return m_finishNPCEntityId;
		}
		
		private bool _GetDeliverNPC(CEntity entity, IParam Param)
		{
			CNPC npc = entity as CNPC;
			if(npc != null && npc.GetNPCID() == m_deliverNPCId)
			{
				// An NPC found too far away still returns true but leaves the id at -1.
				float dis = Vector3.Distance(m_entity.GetPosition(),npc.GetPosition());
				if(dis <= m_distance)
				{
					//ai完成
					m_finishNPCEntityId = npc.GetEntityID();
					m_finished = true;
				}
				return true;
			}
			return false;
		}
		
		private bool _GetCollection(CEntity entity, IParam Param)
		{
			CCollection npc = entity as CCollection;
			if(npc != null && npc.GetCollectionId() == m_collectionId)
			{
				m_finishNPCEntityId = npc.GetEntityID();
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// m_isCollection follows the role's collection events: StartCollection sets it and
		/// RemoveCollection clears it.
		/// </summary>
		private void _OverAi(IParam obj)
		{
			m_isCollection = false;
		}
		
		private void _StartAi(IParam obj)
		{
			m_isCollection = true;
		}
	}
}
