/*
 * Auto-targeting AI for the role. Every half second it makes the nearest debuffable entity or
 * collection within a configured range the player's target, and it strikes back at attackers. A
 * player selection or attack sets m_lockSelected, which suspends scanning until the chosen target
 * is gone or dead and is not an NPC. The global dispatcher delivers the selection and attack
 * events, and the entity's own dispatcher delivers the be-attacked event.
 */
using UnityEngine;
using Data;
using static Tower.StaticParam;
using Tower;
using Data.Beans;

namespace Tower
{
	public class CAIAutoDefender : CAIBase 
	{
		const float m_refreshTime = 0.5f;
		float m_passTime = 0.5f;
		bool m_lockSelected;
		int m_targetEntityId;
		int m_lastTargetId;
		/// <summary>
		/// Smallest distance found in the current scan; -1 means nothing has been found yet.
		/// </summary>
		float m_miniDis;
		float m_maxDis;
		/// <summary>
		/// Set only around this AI's own SetTarget call, so a selection event handled during that
		/// call is not taken as the player's choice.
		/// </summary>
		bool m_mySelect;
		CRole m_role; 
		public CAIAutoDefender(){}

		public override void Initialize (CNewAIParam param)
		{
			base.Initialize (param);
			m_miniDis = -1f;
			m_passTime = m_refreshTime;
			m_lockSelected = false;
			m_mySelect = false;
			m_targetEntityId = -1;
			m_lastTargetId = -1;
			m_role = m_entity as CRole;
			m_maxDis = 10f;
			t_globalBean global = ConfigBean.getBean<t_globalBean, int>(10062);
			if (global != null) {
				// The config value is in hundredths: 500 becomes a range of 5.0.
				m_maxDis = global.t_int_param / 100f;
			}
        }

		void _OnEntitySelected(IParam param)
		{
            // 如果是玩家操作选择的，则放弃手动控制
			if (!m_mySelect)
			{
				m_lockSelected = true;
			}
		}
        void _OnMyAttack(IParam o)
        {
            // 攻击
            m_lockSelected = true;
        }
		void _OnBeAttacked(IParam param)
		{
			// Strikes back only while no player lock is active.
			if (!m_lockSelected) 
			{
				CBeAttackedEventParam p = (CBeAttackedEventParam)param;
				m_targetEntityId = p.m_attackerId;
				// 还击
				CPlayerInput.GetInstance().SetTarget(m_targetEntityId);
			}
		}
		public override void Update(float dt)
		{
			base.Update(dt);
			if (m_lockSelected) 
			{
				// 玩家已经锁定一个攻击目标,自动锁定失效
				CDefender defender = CPlayerInput.GetInstance().GetCurrentTarget() as CDefender;
                CNPC npc = CPlayerInput.GetInstance ().GetCurrentTarget () as CNPC;
				if (defender == null || defender.IsDead())
				{
                    // 如果点击的是npc
                    if (npc == null)
                    {
                        m_lockSelected = false;
                        m_lastTargetId = -1;
                        // Setting m_passTime to the full interval makes the scan run within this
                        // same update.
                        m_passTime = m_refreshTime;
                    }
                    else
                    {
                        return;
                    }
				}
				else
				{
					return;
				}
			}
			// 计算杀怪目标
			m_passTime += dt;
            if (m_passTime >= m_refreshTime)
            {
                
				m_passTime -= m_refreshTime;
                // 检查当前活动
                CActivity activity = m_role.GetActivityMgr().GetFirstActivity();
                // Targets are not changed while a skill is being used.
                if (activity is CUseSkillActivity)
                {
                    return;
                }
				// 计算距离,只取最近的目标
				m_lastTargetId = m_targetEntityId;
				m_targetEntityId = -1;
				m_miniDis = -1;
                // 如果选中怪物，则不换怪物
				CEntity current = CPlayerInput.GetInstance().GetCurrentTarget ();
				CEntityManager.GetInstance().VisitEntity(_GetDefender);
				// 设置目标并被动还击
				if (m_targetEntityId > 0)
				{
					// The target changes only when the player has none or the nearest entity
					// differs from the previous scan's result.
					if (current == null || m_lastTargetId != m_targetEntityId)
					{
						m_mySelect = true;
						CPlayerInput.GetInstance().SetTarget(m_targetEntityId);
						m_mySelect = false;
					}
				}
			}
		}

        bool _GetDefender(CEntity entity, IParam param) {
			// Candidates are entities the role can debuff, plus any collection, strictly within
			// m_maxDis. The nearest one wins.
			if (m_role.DebuffAble (entity)||entity is CCollection)
            {
				float d = Vector3.Distance (m_entity.GetPosition(), entity.GetPosition());
				if (d < m_maxDis) 
				{
					if (d < m_miniDis || m_miniDis < 0) 
					{
						 m_targetEntityId = entity.GetEntityID();
						m_miniDis = d;
					}
				}
			
			}
			return false;
        }
		protected override void _AddEventListeners ()
		{
			base._AddEventListeners ();
			Global.g_eventDispatcher.AddEventListener (EEventID.EntitySelect_Event, _OnEntitySelected, this);
            Global.g_eventDispatcher.AddEventListener (EEventID.InputAttackEvent, _OnMyAttack, this);
			m_entity.GetEventDispatcher ().AddEventListener (EEventID.BeAttackedEvent, _OnBeAttacked, this);
		}
		protected override void _RemoveEventListeners ()
		{
			base._RemoveEventListeners ();
			Global.g_eventDispatcher.RemoveEventListenerOfObj (this);
			m_entity.GetEventDispatcher ().RemoveEventListenerOfObj (this);
		}
	}
}
