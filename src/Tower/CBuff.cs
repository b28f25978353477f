/*
 * Manages timed buffs on one entity. CBuffManager keeps one buff per id; AddBuff checks the config
 * and the role's wedding state, may show floating text, then either refreshes an existing buff's
 * duration or takes a pooled CEffectBuff, CParadeBuff or CBuffBase by buff type. A new buff runs
 * Init and then Effect. Removal runs UnEffect before the object goes back to the class cache. Add
 * and remove events reuse the shared StaticParam.BuffEventParam, and incoming times are
 * milliseconds turned into seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using Data.Beans;
using System;
using DG.Tweening;
namespace Tower
{
    public class CBuffBase : IClassCache
    {
		
		protected int m_buffID;						
		protected int m_effectId;					
		protected int m_description;				//详细描述
		protected int m_pos;						
		/// <summary>
		/// Handle of the view effect added in Effect; it stays 0 when the buff has no effect id,
		/// and UnEffect passes it to RemoveEffect.
		/// </summary>
		protected ulong m_idorEft;					
		/// <summary>
		/// Seconds left as of m_lastTime, the Time.time stamp taken by SetDurationTime; Update
		/// lowers it.
		/// </summary>
		protected float m_curTime;				
		protected float m_lastTime;				
		protected string m_icon;
		protected string m_value;
		protected int m_type;		
		protected CEntity m_owner;				//buff所属实体

		public CBuffBase()
        {
		
			
        }
		
		public override void FakeCtr(IParam param)
		{
			
			base.FakeCtr (param);
		}
		public override void FakeDtr()
		{
		
			base.FakeDtr ();
		}
		
		/// <summary>
		/// The config row is read without a null check; AddBuff checks that it exists before
		/// calling this.
		/// </summary>
		public virtual void Init(int buffID, ref CEntity defender,float time)
		{
			m_buffID = buffID;
			m_owner = defender;
			
			t_buffBean t = ConfigBean.getBean<t_buffBean, int>(buffID);
			m_idorEft = 0;
			m_curTime = 0;
			
			m_icon = t.t_ico;
			m_pos = t.t_buff_pos;
			m_type = t.t_buff_type;
			m_value = t.t_buff_value;
			
			m_effectId = t.t_buff_addEffect;
			m_description = t.t_buff_description;
			SetDurationTime(time);
		}
		//设置剩余时间
		public void SetDurationTime(float tempTime)
		{
			// A negative time is logged but still stored, so IsEnd is true at once, as it is for
			// zero.
			if (tempTime < 0)
			{
				Debuger.Err("buff time error", tempTime, m_buffID);
			}
			m_curTime = tempTime;
			m_lastTime = Time.time;
		}
		//获得buff剩余时间
		public float  GetTimeRemaining()
		{
			// E.g. set to 5 at Time.time 10 and asked at 12 gives 3 when Update has not lowered
			// m_curTime in between; IsEnd reads only m_curTime.
			return m_curTime - (Time.time - m_lastTime);
		
		}
		//buff是否到时间
		public bool IsEnd()
		{
			if (m_curTime <= 0)
			{
				return true;
			}
			return false;
		}
		//buff加效果方法（buff特效效果
		public virtual void Effect()
		{
			if (m_effectId > 0)
			{
				// This param object is shared and is overwritten by each call.
				CAddViewEffectParam addViewEffectParam = StaticParam.AddEffectParam;
				addViewEffectParam.type = EViewEffectEType.Normal;
				addViewEffectParam.effectId = m_effectId;
				addViewEffectParam.forward = Vector3.forward;
				addViewEffectParam.hasPos = false;
				m_idorEft = m_owner.GetEffectMgr().AddEffect(addViewEffectParam);
			}
			t_buffBean tb = ConfigBean.getBean<t_buffBean, int>(m_buffID);
			switch (m_type)
			{
				case 1008:	//隐藏实体buff
					m_owner.SetActive(false);
					if (m_owner is CPlayer)
					{
						CPlayer p = m_owner as CPlayer;
						p.SetIsHideHangPoint(true);
					}
					m_owner.GetEventDispatcher().DispatchEvent(Tower.EEventID.EntityHangPointShow);
					break;
				case 1012:	//变换跟随实体buff
					if (m_owner is CPlayer)
					{
						CPlayer p = (m_owner as CPlayer);
						// The config value goes to the wedding state here; UnEffect clears it with
						// null.
						p.SetWeddingState(true, tb.t_buff_value);
						p.SetIsHideHangPoint(true);
					}
					m_owner.GetEventDispatcher().DispatchEvent(Tower.EEventID.EntityHangPointShow);
					break;
			}

		}
		//卸载buff效果
		public virtual void UnEffect()
		{
			// UnEffect reverses Effect's two type cases, so both types restore visibility and hang
			// points in the same way.
			m_owner.GetEffectMgr().RemoveEffect(m_idorEft);
			switch (m_type)
			{
				case 1008://隐藏实体buff
					m_owner.SetActive(true);
					if (m_owner is CPlayer)
					{
						CPlayer p = m_owner as CPlayer;
						p.SetIsHideHangPoint(false);
					}
					m_owner.GetEventDispatcher().DispatchEvent(Tower.EEventID.EntityHangPointShow);
					break;
				case 1012://变换跟随实体buff
					if (m_owner is CPlayer)
					{
						CPlayer p = m_owner as CPlayer;
						p.SetWeddingState(false, null);
						p.SetIsHideHangPoint(false);
					}
					m_owner.GetEventDispatcher().DispatchEvent(Tower.EEventID.EntityHangPointShow);
					break;
			}

		}
		public void Update(float dt)
		{
			
			// Only this decrement brings m_curTime to IsEnd; dt is in seconds.
			m_curTime -= dt;
		}



	}

    public class CBuffManager : IClassCache
    {
		/// <summary>
		/// Buff types that AddBuff maps to a subclass; all other types use CBuffBase.
		/// </summary>
		enum EBuffType
        {
			EffectBuff=1004,
			ParadeBuff=1013
        }
		Dictionary<int , CBuffBase> m_buffList;  //bufflist
		CEntity m_defender;//本体
		public CBuffManager()
		{
			m_buffList = new Dictionary<int, CBuffBase>();
		}

		public override void FakeCtr(IParam param)
		{
			base.FakeCtr(param);
			StaticParam.CEntityInitParam p = param as StaticParam.CEntityInitParam;
			// The param must be a CEntityInitParam, which supplies the owning entity.
			m_defender = p.m_entity;
		}

		public override void FakeDtr()
		{
			base.FakeDtr();
			Clear();
		}
		public void Clear()
		{
			// Each buff is undone before it goes back to the class cache, then the map is emptied.
			List<int> tempList = new List<int>(m_buffList.Keys);
			for (int i = 0; i < tempList.Count; ++i)
			{
				m_buffList[tempList[i]].UnEffect();
				CBuffBase buffBase = m_buffList[tempList[i]];
				CClassCacheManager.Delete<CBuffBase>(ref buffBase);
			}
			m_buffList.Clear();
		}
		//内存重置（之前用的UnEffect然后再用Effect替换属性
		public void RefreshEffect()
		{
			List<int> tempList = new List<int>(m_buffList.Keys);
			for (int i = 0; i < tempList.Count; ++i)
			{
				// Each buff is undone and reapplied in place; the remaining times are not changed.
				m_buffList[tempList[i]].UnEffect();
				m_buffList[tempList[i]].Effect();
			}
		}

        //加buff的方法
        public void AddBuff(int buffid, int time)
        {
			
            if (m_defender==null)
            {
				Debuger.Err("实体不存在");
                return;
            }
            t_buffBean temp = ConfigBean.getBean<t_buffBean, int>(buffid);
			
			if(temp == null)
            {
				return;
            }
			
            // Outside the wedding state each of types 1012 and 1008 is accepted once: it is
            // refused if the role already records an entity for it or this entity holds the listed
            // buff id, otherwise this entity is recorded.
            if(!CRole.GetInstance().GetIsWedding()){
                if(temp.t_buff_type == 1012)
                {
                    bool flag = true;
                    if(CRole.GetInstance().GetWeddingChangeEntityId() != -1)
                    {
                        flag = false;
                    }else if(GetBuff(129114) != null)
                    {
                        flag = false;
                    }
                    if(!flag)
                        return;
                    CRole.GetInstance().SetWeddingChangeEntityId(m_defender.GetEntityID());
                    CRole.GetInstance().ResetWeedingEntityId();
                }
    
                if(temp.t_buff_type == 1008)
                {
                    bool flag = true;
                    if(CRole.GetInstance().GetWeddingHideEntityId() != -1)
                    {
                        flag = false;
                    }else if(GetBuff(129115) != null)
                    {
                        flag = false;
                    }
                    if(!flag)
                        return;
                    CRole.GetInstance().SetWeddingHideEntityId(m_defender.GetEntityID());
                    CRole.GetInstance().ResetWeedingEntityId();
                }

            }else{//回到拜堂状态
                // In the wedding state, type 1012 is accepted only on the role and type 1008 only
                // on other entities.
                if(temp.t_buff_type == 1012 && !(m_defender is CRole)){
                    return;
                }

                if (temp.t_buff_type == 1008 && m_defender is CRole ){
                    return;
                }
            }
            // Only the role shows floating text: show type 28 at the role's "HPPos" point, when
            // the window exists.
            if (!temp.t_buff_showup.Equals(string.Empty) && m_defender is CRole)
            {
                StaticParam.BattleNumberAniParam.m_showType = 28;
                StaticParam.BattleNumberAniParam.m_postion = CRole.GetInstance().GetShowObj().GetPosition("HPPos");
                StaticParam.BattleNumberAniParam.m_describe = temp.t_buff_showup;
                if (NumberAniWnd.GetInstance() != null)
                {
                    NumberAniWnd.GetInstance().ShowNum(StaticParam.BattleNumberAniParam);
				}
			}
            CBuffBase buff = _GetBuff(buffid);
			if (buff !=  null)//更新buff时间，不更新effect
            {
				// A repeat of the same id only restarts its timer, e.g. 3000 becomes 3.0s.
				buff.SetDurationTime (time/1000.0f);
			}
            else//为buff附加
            {
                CBuffBase buffBase;
                if(temp.t_buff_type == (int)EBuffType.EffectBuff)
                    buffBase = CClassCacheManager.New<CEffectBuff>(null);
                else if(temp.t_buff_type == (int)EBuffType.ParadeBuff)
                    buffBase = CClassCacheManager.New<CParadeBuff>(null);
                else
                    buffBase = CClassCacheManager.New<CBuffBase>(null);

                // Init loads the config before the buff is stored and Effect applies it.
                buffBase.Init(buffid, ref m_defender, time / 1000.0f);
                m_buffList.Add (buffid , buffBase);
                buffBase.Effect();
            }
			StaticParam.BuffEventParam.m_buffId = buffid;
			StaticParam.BuffEventParam.m_entityId = m_defender.GetEntityID();
			// The remaining time is cut to whole seconds, so a new 2500 ms buff reports 2.
			StaticParam.BuffEventParam.m_time = GetBuffTime(buffid);
			Debuger.Log("添加buff", buffid, m_defender.GetEntityID(), time);
			m_defender.GetEventDispatcher().DispatchEvent(EEventID.AddBuff_Event, StaticParam.BuffEventParam);

		}
		private CBuffBase _GetBuff(int buffid)
		{
			if (m_buffList.ContainsKey(buffid))
			{
				return m_buffList[buffid];
			}
			return null;
		}
		
		//移除buff
		public void RemoveBuff(int buffId)
        {
            CBuffBase buff = _GetBuff(buffId);
            if (buff == null)
            {
                return;
            }
			buff.UnEffect();

			m_buffList.Remove(buffId);
			// The buff goes back to the cache only after UnEffect and removal from the map.
			CClassCacheManager.Delete(buff);

			StaticParam.BuffEventParam.m_buffId = buffId;
			
			Debuger.Log("移除buff", buffId, m_defender.GetEntityID());
			m_defender.GetEventDispatcher().DispatchEvent(EEventID.RemoveBuff_Event, StaticParam.BuffEventParam);
		}
		//获得buff列表
		public int[] GetBuffList()
		{
			int[] tempList = null;
			// An empty manager returns null, not an empty array.
			if (m_buffList.Count != 0)
			{
				tempList = new int[m_buffList.Count];
				List<int> tmpList = new List<int>(m_buffList.Keys);
				for (int i = 0; i < m_buffList.Count; i++)
				{
					tempList[i] = tmpList[i];
				}
			}
			return tempList;
		}
		//获得buff剩余时间
		public int GetBuffTime(int buffId)
		{
			// Whole seconds left, or -1 when the buff is absent.
			if (m_buffList.ContainsKey(buffId))
				return (int)m_buffList[buffId].	GetTimeRemaining();
			else
				return -1;
		}
		//获得buff
		public CBuffBase GetBuff(int buffId)
		{
			if (m_buffList.ContainsKey(buffId))
				return m_buffList[buffId];
			else
				return null;
		}
			
	

	}

	//CEffectBuff特效

	public class CEffectBuff : CBuffBase
	{

		int m_actionId;
		string m_buffAction;

		public CEffectBuff()
		{
		
		}
		//重载初始化动作
		public override void FakeCtr(IParam param)
		{
			base.FakeCtr(param);
		}

		public override void FakeDtr()
		{
			base.FakeDtr();
		}
		//初始化
		public override void Init(int buffID, ref CEntity defender, float time)
		{
			base.Init(buffID, ref defender, time);
			// The first '+' segment of the config value is the action name passed to SetState.
			m_buffAction = m_value.Split('+')[0];
		}
		//设置特效
		public override void Effect()
		{
			// The base effect and type handling run first, then the action state, the listener and
			// the two marks.
			base.Effect();
			m_owner.SetState(m_owner.GetState(), m_buffAction, false);
			m_owner.GetEventDispatcher().AddEventListener(Tower.EEventID.ChangeAction_Event, _ChangeAction, this);
			m_owner.GetMarkMgr().AddMark(Tower.EMark.ChangeAction);
			m_owner.GetMarkMgr().AddMark(Tower.EMark.Attack);
		}
		//buff时间到卸载特效
		public override void UnEffect()
		{
			// The listener is removed before the base undo, and the marks and state are then
			// restored in roughly the reverse order of Effect.
			m_owner.GetEventDispatcher().RemoveEventListener(Tower.EEventID.ChangeAction_Event, _ChangeAction, this);
			base.UnEffect();
			m_owner.GetMarkMgr().RemoveMark(Tower.EMark.ChangeAction);
			m_owner.SetState(m_owner.GetState(), m_buffAction, true);
			m_owner.GetMarkMgr().RemoveMark(Tower.EMark.Attack);
		}
		//改动作事件
		protected void _ChangeAction(Tower.IParam param)
		{
			Tower.IntParam value = (Tower.IntParam)(param);
			// Keeps the int carried by each ChangeAction_Event while the buff is on.
			m_actionId = value.value;
		}
	}
}
