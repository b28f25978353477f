/*
 * Drives the player role to attack one target with a requested skill, as an AI step built on
 * CAIHangUp. Initialize validates the request and picks a target, either the input's current
 * target or the best one found by visiting all entities. It can finish at once with a tip, and it
 * derives the attack range from the skill config. Update then runs once per refresh interval: it
 * stands aside while keyboard axes or the joystick are in use. Otherwise it attacks when the
 * target is in range or a dash can trigger, or paths toward the target when it is not.
 */
using UnityEngine;
using Data.Beans;
using GameLogic;

namespace Tower
{
	public class CAIAttackMoveParam: CNewAIParam
	{
		public string skillId;
	}

	public class CAIAttackMove: CAIHangUp
	{
		private string m_skillId = null;
		private bool m_targetSkillUsed = false;
		private bool m_noInput = true;

		/// <summary>
		/// The early exits below set m_finished and return before any target or range is set up.
		/// </summary>
		public override void Initialize (CNewAIParam param)
		{
			base.Initialize (param);
			m_showTip = false;
			m_useSuperSkill = false;
			CAIAttackMoveParam _param = param as CAIAttackMoveParam;
			if (CRole.GetInstance().GetNormalSkillList().Count > 0)
			{
				// Finishes at once when the requested skill is the role's first normal skill and
				// the current map matches the configured map id. The else branch runs only when
				// there are no normal skills, and it fails only if the role has no skills at all.
				if (_param.skillId == CRole.GetInstance().GetNormalSkillList()[0] && CMap.GetInstance().GetMapID() == ConfigBean.getBean<t_globalBean, int>(16500).t_int_param)
				{
					m_finished = true;
					return;
				}
			}
			else if (CRole.GetInstance().SkillList().Count <= 0)
			{
				m_finished = true;
				Debug.LogError("玩家身上找不到任何技能当前没有技能");
				return;
			}

			m_skillId = _param.skillId;
			m_targetSkillUsed = false;

			CEntity target = CPlayerInput.GetInstance().GetCurrentTarget();
			// Without a usable current target, or when the current target is an NPC, the entity
			// list is searched and the target is read back through m_targetId.
			if(target == null || target is CNPC)
			{
				CEntityManager.GetInstance().VisitEntity(_SelectBestTarget, null);
				target = CEntityManager.GetInstance().GetEntity(m_targetId);
			}

			if (target != null)
			{
				bool targetInSafeArea = CMap.GetInstance().IsSafeByMapPosition(target.GetPosition());
				// scene is safe
				if (target is CPlayer && targetInSafeArea)
				{
					t_languageBean mylang = ConfigBean.getBean<t_languageBean, int>(101024);
					if (mylang != null)
					{
						LuaBrigde.GetInstance().ShowTip(1, mylang.t_content);
					}

					Global.g_eventDispatcher.DispatchEvent(EEventID.InputInterruptSkill, null);
					
					m_finished = true;
					return;
				}
				
				m_targetId = target.GetEntityID();
				CDefender targetDefender = target as CDefender;
				CRole playerRole = m_entity as CRole;
				// An attack that the role may not apply debuffs to is refused. A new player or a
				// non-player target gets a configured tip, a level gap of 60 or more gets the
				// literal tip, and any other player gets no tip. Example: levels 30 and 95 differ
				// by 65, so the literal tip is shown.
				if (playerRole != null && targetDefender != null && !playerRole.DebuffAble(targetDefender))
				{
					string tip = null;
					t_languageBean bean = null;
					if (targetDefender is CPlayer)
					{
						CPlayer targetPlayer = targetDefender as CPlayer;
						if (targetPlayer.IsNewPlayer())
						{
							bean = ConfigBean.getBean<t_languageBean, int>(102036);
						}
						else if (Mathf.Abs(targetPlayer.GetLevel() - playerRole.GetLevel()) >= 60)
						{
							tip = "无法攻击等级相差60级的玩家";
						}
					}
					else
					{
						bean = ConfigBean.getBean<t_languageBean, int>(103008);
					}

					if (bean != null)
					{
						tip = bean.t_content;
					}

					if (!string.IsNullOrEmpty(tip))
					{
						LuaBrigde.GetInstance().ShowTip(1, tip);
					}

					Global.g_eventDispatcher.DispatchEvent(EEventID.InputInterruptSkill, null);
					
					m_finished = true;
					return;
				}
			}
			else
			{
				// With no target at all, the skill is cast once in place and the step ends.
				CRole role = m_entity as CRole;
				if (role != null)
				{
					role.UseSkill(m_skillId);
				}
				m_finished = true;
				return;
			}

			m_targetPos.Set(0, 0, 0);

			t_skillBean skillBean = ConfigBean.getBean<t_skillBean, string>(m_skillId);
			if (skillBean != null)
			{
				int add = 0;
				if (skillBean.t_teleport == 1)
				{
					string[] datas = skillBean.t_teleport_behavior.Split('+');
					if (datas.Length >= 4)
					{
						add = int.Parse(datas[1]);
					}
				}

				// Range is the configured distance plus any teleport bonus, divided by 110. The
				// bonus is the second '+'-separated field and is read only when there are at least
				// four fields. Example: distance 170 and a bonus of 50 give (170+50)/110 = 2.0. A
				// non-numeric field makes int.Parse throw.
				m_skillDis = (skillBean.t_distance + add) / 110.0f;
			}
		}

		private void OnInputUp(IParam obj)
		{
			m_noInput = true;
		}

		private void OnInputChecked(IParam obj)
		{
			m_noInput = false;
		}

		/// <summary>
		/// Moves only when the role has no Move mark and no queued commands. It aims m_skillUseDis
		/// short of the target along the approach line. If that tile is not walkable, it tries up
		/// to four random points within that radius of the target and then falls back to the
		/// target's own position.
		/// </summary>
		protected override void _MoveToTarget ()
		{
			CEntity entity = CEntityManager.GetInstance().GetEntity(m_targetId);
			if (entity != null)
			{
				if (m_entity.GetMarkMgr().IsNoMark(EMark.Move) && m_entity.GetActivityCmdMgr().IsEmpty())
				{
					m_targetPos = entity.GetPosition();
					Vector3 dir = (m_targetPos - m_entity.GetPosition()).normalized;
					Vector3 endPos = m_targetPos - dir * m_skillUseDis;

					int count = 0;
					while (!CMap.GetInstance().IsTileWalkAble(endPos, 1))
					{
						if (count > 3)
						{
							endPos = m_targetPos;
							break;
						}

						Vector2 dir2 = Random.insideUnitCircle;
						endPos = m_targetPos + new Vector3(dir2.x, 0, dir2.y) * m_skillUseDis;
						++count;
					}

					CPlayerInput.GetInstance().CalculatePath(endPos, (int)EPathing.Movement);
				}
			}
			else
			{
				m_finished = true;
			}
		}

		public override void Update (float dt)
		{
			if (m_finished)
			{
				return;
			}

			if (m_role.IsDead())
			{
				m_finished = true;
				return;
			}

			// Subtracting the interval keeps the remainder. Example: interval 0.2 and dt 0.25
			// leave 0.05 toward the next tick.
			m_passTime += dt;
			if (m_passTime < m_refreshTime)
			{
				return;
			}
			m_passTime -= m_refreshTime;

			float axisY = Input.GetAxis("Vertical");
			float axisX = Input.GetAxis("Horizontal");

			// Manual keyboard or joystick input skips this tick, and the tick's time is already
			// spent.
			if (axisY > 0.01f || axisY < -0.01f || axisX > 0.01f || axisX < -0.01f)
			{
				return;
			}

			if (CJoystick.GetInstance().GetIsTouch())
			{
				return;
			}

			// The requested skill is forced until the role's first activity is using it. After
			// that, _GetBestSkill chooses each following skill.
			if (!m_targetSkillUsed)
			{
				CUseSkillActivity useSkillActivity = m_role.GetActivityMgr().GetFirstActivity() as CUseSkillActivity;
				if (useSkillActivity != null)
				{
					if (useSkillActivity.GetSkillID() == m_skillId)
					{
						m_targetSkillUsed = true;
					}
				}
			}

			CDefender target = CEntityManager.GetInstance().GetEntity(m_targetId) as CDefender;
			if (target != null)
			{
				// The step ends when the target dies or can no longer be debuffed. It also ends,
				// in the else branch, when the target is gone or is not a CDefender.
				if (target.IsDead() || !m_role.DebuffAble(target))
				{
					m_finished = true;
					return;
				}

				if (m_targetSkillUsed)
				{
					_GetBestSkill();
				}
				else
				{
					m_toUseSkillId = m_skillId;
				}

				if (!string.IsNullOrEmpty(m_toUseSkillId))
				{
					CRole role = m_entity as CRole;
					if (role == null)
					{
						return;
					}

					t_skillBean skillBean = ConfigBean.getBean<t_skillBean, string>(m_toUseSkillId);
					float dis = Vector3.Distance(m_entity.GetPosition(), target.GetPosition());
					// Attacks when a dash toward the target can trigger or the target is already
					// inside m_skillDis, and moves closer otherwise.
					if (role.CanTriggerDash(skillBean, m_targetId) || dis < m_skillDis)
					{
						_AttackTarget();
					}
					else
					{
						_MoveToTarget();
					}
				}
			}
			else
			{
				m_finished = true;
			}
		}
	}
}
