/*
 * Request methods turn local actions into serialized messages and send them through NetworkManager
 * with fixed ids. Response handlers registered by InitService read server messages and turn them
 * into entity commands, property changes, marks and on-screen damage numbers. Most handlers read
 * fields one by one from the shared BinaryStreamReader.Singleton, so each read order must match
 * the message layout; _ResMakeFly instead deserializes the bytes carried in its parameter. Several
 * handlers fill static objects on StaticParam right before use, so those values belong to
 * whichever call set them last. UninitService removes every listener registered with this instance
 * as owner.
 */
using System;
using System.Collections.Generic;
using Message;
using UnityEngine;
using Data;
using Data.Beans;
using Tower;
namespace Tower
{
	internal class CBattleService
	{
		private static CBattleService instance;
		private float m_dis = 2f;
		public CBattleService()
		{
			
		}
		/// <summary>
		/// Creates the single instance on the first call and returns that same instance afterwards.
		/// </summary>
		public static CBattleService GetInstance()
		{
			if (instance == null)
			{
				instance = new CBattleService();
			}
			return instance;
		}
		/// <summary>
		/// The request is sent before the skill config is looked up. A missing config logs an error
		/// and skips the skill-name popup, but the request has already gone out. The direction is
		/// copied component by component into a KVector3 because the message uses its own vector
		/// type.
		/// </summary>
		public void ReqUseSkill(string skillID, int selectTarget, Vector3 dir)
		{
			ReqUseSkill reqUseSkill = new ReqUseSkill();
			reqUseSkill.skillID = skillID;
			reqUseSkill.selectTarget = selectTarget;
			reqUseSkill.dir = new KVector3();
			reqUseSkill.dir.x = dir.x;
			reqUseSkill.dir.y = dir.y;
			reqUseSkill.dir.z = dir.z;
			byte[] msg = MessageTools.Serialize<ReqUseSkill>(reqUseSkill);
			NetworkManager.GetInstance().SendToGame(1032101, msg);
			t_skillBean bean = ConfigBean.getBean<t_skillBean, string>(skillID);
			if (bean == null)
			{
				Debuger.Err(new object[]
				{
					"CBattleService._ResUseSkill >> 找不到技能数据 >> ",
					skillID
				});
				return;
			}
			// The skill-name window may not exist, so the skill is shown only when GetInstance
			// returns a window.
			if (SkillNameWnd.GetInstance() != null)
			{
				SkillNameWnd.GetInstance().ShowSkill(skillID);
			}
		}
		/// <summary>
		/// Handler for OnClickRevival_Event. value1 is converted to the entity id, and value2 picks
		/// the path: 0 gives a normal revive and any other value a revive that uses a prop. For
		/// example, value1 15 with value2 1 sends ReqReviveUseProp(15).
		/// </summary>
		public void ReqRevive(IParam param)
		{
			StaticParam.CReqReviveParam cReqReviveParam = param as StaticParam.CReqReviveParam;
			int num = Convert.ToInt32(cReqReviveParam.value1);
			int num2 = Convert.ToInt32(cReqReviveParam.value2);
			if (num2 == 0)
			{
				this.ReqReviveNormal(num);
			}
			else
			{
				this.ReqReviveUseProp(num);
			}
		}
		public void ReqReviveUseProp(int entid)
		{
			byte[] msg = MessageTools.Serialize<ReqReviveUseProp>(new ReqReviveUseProp
			{
				entityId = entid
			});
			NetworkManager.GetInstance().SendToGame(1032102, msg);
		}
		public void ReqReviveNormal(int entid)
		{
			byte[] msg = MessageTools.Serialize<ReqReviveNormal>(new ReqReviveNormal
			{
				entityId = entid
			});
			NetworkManager.GetInstance().SendToGame(1032103, msg);
		}
		/// <summary>
		/// Reads only the entity id. A revival command is queued on that entity when it is found;
		/// otherwise the message has no effect.
		/// </summary>
		private void _ResRevive(IParam param)
		{
			int entityId = BinaryStreamReader.Singleton.ReadInt32();
			CPlayer cPlayer = (CPlayer)CEntityManager.GetInstance().GetEntity(entityId);
			if (cPlayer != null)
			{
				CRevivalCmd cRevivalCmd = CClassCacheManager.New<CRevivalCmd>(null);
				cPlayer.GetActivityCmdMgr().Add(cRevivalCmd, true);
			}
		}
		public void ReqPickupGoods(int entid)
		{
			byte[] msg = MessageTools.Serialize<ReqPickupGoods>(new ReqPickupGoods
			{
				entityId = entid
			});
			NetworkManager.GetInstance().SendToGame(1032104, msg);
		}
		/// <summary>
		/// Fields are read in this order: caster id, target id, position x,y,z, direction x,y,z,
		/// then the skill id string. A missing caster or a missing skill config logs an error and
		/// stops.
		/// </summary>
		public void ResUseSkill(IParam param)
		{
            int num = BinaryStreamReader.Singleton.ReadInt32();
            int num2 = BinaryStreamReader.Singleton.ReadInt32();
            Vector3 vector = Vector3.zero;
            vector.x = BinaryStreamReader.Singleton.ReadFloat();
            vector.y = BinaryStreamReader.Singleton.ReadFloat();
            vector.z = BinaryStreamReader.Singleton.ReadFloat();
			Vector3 vector2 = Vector3.zero;
            vector2.x = BinaryStreamReader.Singleton.ReadFloat();
            vector2.y = BinaryStreamReader.Singleton.ReadFloat();
            vector2.z = BinaryStreamReader.Singleton.ReadFloat();
            string text = BinaryStreamReader.Singleton.ReadString();
			CAttacker cAttacker = CEntityManager.GetInstance().GetEntity(num) as CAttacker;
			if (cAttacker == null)
			{
				Debuger.Err(new object[]
				{
					"CBattleService._ResUseSkill >> 实体管理器中找不到技能释放者",
					num
				});
				return;
			}
			t_skillBean bean = ConfigBean.getBean<t_skillBean, string>(text);
			if (bean == null)
			{
				Debuger.Err(new object[]
				{
					"CBattleService._ResUseSkill >> 找不到技能数据 >> ",
					text
				});
				return;
			}
			// A monster caster whose monster config has t_type 3, casting a skill with a non-empty
			// t_cast_sign, shows that sign through the Lua function OpenFightTips.
			if (cAttacker.GetEntityType() == CEntity.EEntityType.Monster)
			{
				t_monsterBean bean2 = ConfigBean.getBean<t_monsterBean, int>(cAttacker.GetTemplateID<int>());
				if (bean2 != null && bean2.t_type == 3 && !bean.t_cast_sign.Equals(string.Empty))
				{
					LuaBrigde.GetInstance().CallLua("OpenFightTips", new object[]
					{
						bean.t_cast_sign
					});
				}
			}
			// Skills with t_auto_use 1 are not played as a cast. Each id in the
			// semicolon-separated t_effect_id, for example "12;40", is parsed with int.Parse and
			// applied to the target through UseNagetiveEffect.
			if (bean.t_auto_use == 1)
			{
                if (!string.IsNullOrEmpty(bean.t_effect_id))
				{
					string[] array = bean.t_effect_id.Split(new char[]
					{
						';'
					});
					int num3 = 0;
					int num4 = array.Length;
					while (num3 < num4)
					{
						cAttacker.UseNagetiveEffect(int.Parse(array[num3]), num2);
						num3++;
					}
				}
			}
			else
			{
				// Other skills fill the shared StaticParam.UseSkillCmdParam with the decoded skill
				// id, target, direction and position, and a start time of 0. That object is passed
				// to CClassCacheManager.New for a CUseSkillCmd, which is queued on the caster.
				StaticParam.UseSkillCmdParam.m_skillId = text;
				StaticParam.UseSkillCmdParam.m_targetId = num2;
				StaticParam.UseSkillCmdParam.m_dir = vector2;
				StaticParam.UseSkillCmdParam.m_pos = vector;
				StaticParam.UseSkillCmdParam.m_startTime = 0f;
				CUseSkillCmd cUseSkillCmd = CClassCacheManager.New<CUseSkillCmd>(StaticParam.UseSkillCmdParam);
				cAttacker.GetActivityCmdMgr().Add(cUseSkillCmd, true);
			}
		}
		/// <summary>
		/// Reads the entity id and a text payload that CDashCmd.ParseFrom interprets. When parsing
		/// fails, the command is dropped without a log; when the entity is missing, only a log line
		/// is written.
		/// </summary>
		public void ResStartDash(IParam param)
		{
			int entityId = BinaryStreamReader.Singleton.ReadInt32();
			string text = BinaryStreamReader.Singleton.ReadString();
			CDashCmd cDashCmd = CClassCacheManager.New<CDashCmd>(null);
			if (cDashCmd.ParseFrom(text))
			{
				CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
				if (entity != null)
				{
					entity.GetActivityCmdMgr().Add(cDashCmd, false);
				}
				else
				{
					Debuger.Log(new object[]
					{
						"ResStartDash 找不到实体:" + entityId
					});
				}
			}
		}
		/// <summary>
		/// Fields are read in this order: attacker id (held in blowEffectType), skill effect id,
		/// receiver id, a float stored as deltaCureHp, the HP change as a float truncated to int,
		/// current HP, a short critical code, and the float nSkillAccumulateFury. Nothing happens
		/// when the receiver is not a CDefender. A missing attacker still lets HP and the damage
		/// number update, but the method stops before the attacker-side effects.
		/// </summary>
		public void ResUseEffect(IParam param)
		{
            int blowEffectType = BinaryStreamReader.Singleton.ReadInt32();
            int skillId = BinaryStreamReader.Singleton.ReadInt32();
            int receiver = BinaryStreamReader.Singleton.ReadInt32();
            float deltaCureHp = BinaryStreamReader.Singleton.ReadFloat();
            int deltaPropHp = (int)BinaryStreamReader.Singleton.ReadFloat();
            float curHp = BinaryStreamReader.Singleton.ReadFloat();
            int critical = BinaryStreamReader.Singleton.ReadInt16();
            float nSkillAccumulateFury = BinaryStreamReader.Singleton.ReadFloat();
			CAttacker cAttacker = CEntityManager.GetInstance().GetEntity(blowEffectType) as CAttacker;
			CDefender cDefender = CEntityManager.GetInstance().GetEntity(receiver) as CDefender;
			if (cDefender == null)
			{
				return;
			}
			// Monster receivers get a rim light at once, and a timer turns it off 0.2 seconds
			// later.
			if (cDefender is CMonster)
			{
                cDefender.GetShowObj().SetRimLight(true, 2f);
                CTimerManager.GetInstance().AddDelay(0.2f, null, delegate(IParam s)
				{
                    cDefender.GetShowObj().SetRimLight(false, 0.3f);
				}, null);
			}
			cDefender.SetCurrentHp(curHp);
			if (!(cDefender is CRole))
			{
				cDefender.SetProperty(CDefender.EPropertyType.HP, CDefender.EPropertyFlag.BASE, deltaCureHp);
			}
			cDefender.ChangeProperty(CDefender.EPropertyType.CURRENT_HP, CDefender.EPropertyFlag.BASE, (float)deltaPropHp);
			Debuger.Log("受击", receiver, deltaPropHp, "血量", cDefender.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP));
			if (cDefender == CRole.GetInstance() && cDefender is CPlayer)
			{
				CEntityDisplaySetting.GetInstance().AddLockPlayer(cDefender.GetEntityID());
			}
			// Damage numbers appear only for hits that involve the local role. That means the role
			// is the attacker or receiver, or the attacker is a CPet or ValkyrieBeauty whose
			// GetPlayerId equals the role's entity id.
			bool flag = false;
			if (cAttacker == CRole.GetInstance() || cDefender == CRole.GetInstance())
			{
				flag = true;
			}
			CPet cPet = cAttacker as CPet;
			if (cPet != null && CRole.GetInstance().GetEntityID() == cPet.GetPlayerId())
			{
				flag = true;
			}
			ValkyrieBeauty valkyrieBeauty = cAttacker as ValkyrieBeauty;
			if (valkyrieBeauty != null && CRole.GetInstance().GetEntityID() == valkyrieBeauty.GetPlayerId())
			{
				flag = true;
			}
			if (flag)
			{
				// The base show type is 10 when the local role is the receiver and 20 for anyone
				// else; later steps add an offset to it or replace it. Boss monsters get the
				// number anchor lowered by 0.6 on y.
				if (cDefender is CRole)
				{
					StaticParam.BattleNumberAniParam.m_postion = cDefender.GetShowObj().GetPosition("HPPos", false);
					StaticParam.BattleNumberAniParam.m_showType = 10;
				}
				else
				{
					StaticParam.BattleNumberAniParam.m_postion = cDefender.GetShowObj().GetPosition("HPPos", false);
					if (cDefender is CMonster && ((CMonster)cDefender).GetMonsterType() == CMonster.EMonsterType.bossMonster)
					{
						StaticParam.BattleNumberAniParam.m_postion.y = StaticParam.BattleNumberAniParam.m_postion.y - 0.6f;
					}
					StaticParam.BattleNumberAniParam.m_showType = 20;
				}
				// A negative delta is damage. The receiver gets a BeAttackedEvent, the offset is
				// +2 for critical 1, +3 for critical 2 and +1 otherwise, and the shown value is
				// the positive amount. Example: the role hits a non-boss monster for -50 with
				// critical 1, giving show type 22, numberType 3, heartType 1 and value 50.
				if (deltaPropHp < 0)
				{
					StaticParam.BeAttackedEventParam.m_attackerId = blowEffectType;
					StaticParam.BeAttackedEventParam.m_deltaHP = deltaPropHp;
					cDefender.GetEventDispatcher().DispatchEvent(EEventID.BeAttackedEvent, StaticParam.BeAttackedEventParam);
					if (critical == 1)
					{
						StaticParam.BattleNumberAniParam.m_showType += 2;
						StaticParam.BattleNumberAniParam.numberType = 3;
						StaticParam.BattleNumberAniParam.heartType = 1;
						StaticParam.BattleNumberAniParam.m_deltaHP = -deltaPropHp;
					}
					else if (critical == 2)
					{
						StaticParam.BattleNumberAniParam.m_showType += 3;
						StaticParam.BattleNumberAniParam.numberType = 3;
						StaticParam.BattleNumberAniParam.heartType = 3;
						StaticParam.BattleNumberAniParam.m_deltaHP = -deltaPropHp;
					}
					else
					{
						StaticParam.BattleNumberAniParam.m_showType++;
						StaticParam.BattleNumberAniParam.numberType = 0;
						StaticParam.BattleNumberAniParam.heartType = 0;
						StaticParam.BattleNumberAniParam.m_deltaHP = -deltaPropHp;
					}
					// The number's direction comes from the x of the HPPos points. It is -1 when
					// the role stands right of the receiver, 1 when left, and 0 when both x values
					// are equal or when the role is not the attacker.
					if (cAttacker is CRole)
					{
						Vector3 position2 = CRole.GetInstance().GetShowObj().GetPosition("HPPos", false);
						Vector3 position3 = cDefender.GetShowObj().GetPosition("HPPos", false);
						if (position2.x > position3.x)
						{
							StaticParam.BattleNumberAniParam.m_showDir = -1;
						}
						else if (position2.x < position3.x)
						{
							StaticParam.BattleNumberAniParam.m_showDir = 1;
						}
						else
						{
							StaticParam.BattleNumberAniParam.m_showDir = 0;
						}
					}
					else
					{
						StaticParam.BattleNumberAniParam.m_showDir = 0;
					}
				}
				else if ((double)deltaPropHp == 0.0)
				{
					StaticParam.BattleNumberAniParam.m_showType += 4;
					StaticParam.BattleNumberAniParam.numberType = 0;
					StaticParam.BattleNumberAniParam.heartType = 2;
					StaticParam.BattleNumberAniParam.m_deltaHP = 0;
				}
				else
				{
					if (cAttacker == CRole.GetInstance())
					{
						StaticParam.BattleNumberAniParam.m_showType = 15;
					}
					else
					{
						StaticParam.BattleNumberAniParam.m_showType = 25;
					}
					StaticParam.BattleNumberAniParam.numberType = 1;
					StaticParam.BattleNumberAniParam.heartType = 0;
					StaticParam.BattleNumberAniParam.m_deltaHP = deltaPropHp;
				}
				// These overrides run in order, and later ones win. A pet attacker sets numberType
				// 2 and moves plain hits 11 and 21 to 16 and 26. Otherwise a role receiver sets
				// numberType 1, a ValkyrieBeauty attacker forces 29, and a ValkyrieBeauty receiver
				// forces 11. A skill effect with t_effect_showup 1 then forces 11 for a role
				// receiver or 29 for anyone else.
				if (cAttacker is CPet)
				{
					StaticParam.BattleNumberAniParam.numberType = 2;
					if (StaticParam.BattleNumberAniParam.m_showType == 11)
					{
						StaticParam.BattleNumberAniParam.m_showType = 16;
					}
					else if (StaticParam.BattleNumberAniParam.m_showType == 21)
					{
						StaticParam.BattleNumberAniParam.m_showType = 26;
					}
				}
				else if (cDefender is CRole)
				{
					StaticParam.BattleNumberAniParam.numberType = 1;
				}
				else if (cAttacker is ValkyrieBeauty)
				{
					StaticParam.BattleNumberAniParam.m_showType = 29;
				}
				else if (cDefender is ValkyrieBeauty)
				{
					StaticParam.BattleNumberAniParam.m_showType = 11;
				}
				t_skill_effectBean bean = ConfigBean.getBean<t_skill_effectBean, int>(skillId);
				if (bean != null && bean.t_effect_showup == 1)
				{
					if (cDefender is CRole)
					{
						StaticParam.BattleNumberAniParam.m_showType = 11;
					}
					else
					{
						StaticParam.BattleNumberAniParam.m_showType = 29;
					}
				}
				if (NumberAniWnd.GetInstance() != null)
				{
					NumberAniWnd.GetInstance().ShowNum(StaticParam.BattleNumberAniParam);
				}
			}
			if (cAttacker == null)
			{
				return;
			}
			cAttacker.ChangeProperty(CDefender.EPropertyType.CURRENT_HP, CDefender.EPropertyFlag.BASE, nSkillAccumulateFury);
			t_skill_effectBean t_skill_effectBean = ConfigBean.getBean<t_skill_effectBean, int>(skillId);
			// deltaPropHp is an int, so the < 0.001 test holds for zero or negative changes.
			// t_shake_camera must split on '+' into exactly three integers, such as "2+5+10".
			// These are copied into the shared shake parameter before CameraShake_Event is
			// dispatched.
			if (cAttacker is CRole && deltaPropHp < 0.001f && t_skill_effectBean != null)
			{
				string[] array = t_skill_effectBean.t_shake_camera.Split(new char[]
				{
					'+'
				});
				if (array.Length == 3)
				{
					StaticParam.CameraShakeEventParam.m_shakes[0] = int.Parse(array[0]);
					StaticParam.CameraShakeEventParam.m_shakes[1] = int.Parse(array[1]);
					StaticParam.CameraShakeEventParam.m_shakes[2] = int.Parse(array[2]);
					Global.g_eventDispatcher.DispatchEvent(EEventID.CameraShake_Event, StaticParam.CameraShakeEventParam);
				}
			}
			// Hit effects use the same zero-or-negative test and also need
			// CEntityDisplaySetting.AddHitEffect to return true. The effect faces from the
			// receiver toward the attacker, using the normalized difference of their positions.
			if (deltaPropHp < 0.05f && t_skill_effectBean != null && t_skill_effectBean.t_hit_effect > 0 && CEntityDisplaySetting.GetInstance().AddHitEffect(t_skill_effectBean.t_hit_effect, null))
			{
				Vector3 forward = Vector3.zero;
				forward = cAttacker.GetPosition() - cDefender.GetPosition();
				forward = Vector3.Normalize(forward);
				CAddViewEffectParam addEffectParam = StaticParam.AddEffectParam;
				addEffectParam.type = EViewEffectEType.Normal;
				addEffectParam.effectId = t_skill_effectBean.t_hit_effect;
				addEffectParam.forward = forward;
				addEffectParam.hasPos = false;
				cDefender.GetEffectMgr().AddEffect(addEffectParam);
			}
			// The hit sound plays for any nonzero change, heals included, because |deltaPropHp| >
			// 0.05 holds for every nonzero int.
			if (Mathf.Abs(deltaPropHp) > 0.05f && t_skill_effectBean != null && t_skill_effectBean.t_hit_sound > 0)
			{
				t_soundBean bean2 = ConfigBean.getBean<t_soundBean, int>(t_skill_effectBean.t_hit_sound);
				if (bean2 != null)
				{
					CAudioManager.GetInstance().PlayEffect(bean2.t_resource, null, false, null);
				}
			}
		}
		/// <summary>
		/// Fields are read in this order: dead entity id, killer id, killer name, skill template
		/// id, logic flag and revival time. An unknown entity logs an error and stops.
		/// </summary>
		public void ResDead(IParam param)
		{
			int entityId = BinaryStreamReader.Singleton.ReadInt32();
			int num = BinaryStreamReader.Singleton.ReadInt32();
			string killerName = BinaryStreamReader.Singleton.ReadString();
			string skillTemplateId = BinaryStreamReader.Singleton.ReadString();
			int logicFlag = BinaryStreamReader.Singleton.ReadInt32();
			int time = BinaryStreamReader.Singleton.ReadInt32();
			CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
			if (entity == null)
			{
				Debuger.Err(new object[]
				{
					"CBattleService:_ResDied 中",
					entityId,
					"的实体不存在"
				});
				return;
			}
			// A dead monster whose config has a non-empty t_born_sign shows that sign through
			// OpenFightTips.
			if (entity is CMonster)
			{
				CMonster cMonster = entity as CMonster;
				t_monsterBean bean = ConfigBean.getBean<t_monsterBean, int>(cMonster.GetTemplateID<int>());
				if (bean != null && !bean.t_born_sign.Equals(string.Empty))
				{
					LuaBrigde.GetInstance().CallLua("OpenFightTips", new object[]
					{
						bean.t_born_sign
					});
				}
			}
			// The dead command carries the killer, the flag and the revival time. The entity's
			// collider is switched off right after the command is queued.
			CDeadCmd cDeadCmd = CClassCacheManager.New<CDeadCmd>(null);
			cDeadCmd.SetKillId(num, skillTemplateId, killerName);
			cDeadCmd.SetFlag(logicFlag);
			cDeadCmd.SetRevialTime(time);
			entity.GetActivityCmdMgr().Add(cDeadCmd, true);
			entity.ToggleCollider(false);
			// IKillPlayer fires only when the killer id is the local role's entity id and the dead
			// entity is a player.
			if (num == CRole.GetInstance().GetEntityID() && entity is CPlayer)
			{
				Global.g_eventDispatcher.DispatchEvent(EEventID.IKillPlayer, null);
			}
		}
		/// <summary>
		/// The short read from the stream is cast straight to CPlayer.EPKMode, and
		/// ChangeRelationships_Event is raised afterwards.
		/// </summary>
		public void _ResPkMode(IParam param)
		{
			short pkMode = BinaryStreamReader.Singleton.ReadInt16();
			CRole.GetInstance().SetPKMode((CPlayer.EPKMode)pkMode);
			Global.g_eventDispatcher.DispatchEvent(EEventID.ChangeRelationships_Event, null);
		}
		public void _ResComa(IParam param)
		{
			int entityId = BinaryStreamReader.Singleton.ReadInt32();
			CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
			// The parameter string is read before the null check, so the message is fully consumed
			// even when the entity is missing.
			StaticParam._ResComaParam.parameter = BinaryStreamReader.Singleton.ReadString();
			if (entity == null)
			{
				Debuger.Err(new object[]
				{
					"CBattleService:_ResComa 中",
					entityId,
					"的实体不存在"
				});
				return;
			}
			CComaCmd cComaCmd = CClassCacheManager.New<CComaCmd>(StaticParam._ResComaParam);
			entity.GetActivityCmdMgr().Add(cComaCmd, true);
		}
		/// <summary>
		/// Layout: entity id, then an add/remove short where 0 means add and any other value means
		/// remove, then a count, then that many short mark codes. Every mark is read even when the
		/// entity is missing, which keeps the reads in step with the message.
		/// </summary>
		private void _ResChangeMark(IParam param)
		{
			int entityId = BinaryStreamReader.Singleton.ReadInt32();
			bool flag = BinaryStreamReader.Singleton.ReadInt16() == 0;
			int num = BinaryStreamReader.Singleton.ReadInt16();
			CEntity entity = CEntityManager.GetInstance().GetEntity(entityId);
			for (int i = 0; i < num; i++)
			{
				EMark mark = (EMark)BinaryStreamReader.Singleton.ReadInt16();
				if (entity != null)
				{
					if (flag)
					{
						entity.GetMarkMgr().AddMark(mark);
					}
					else
					{
						entity.GetMarkMgr().RemoveMark(mark);
					}
				}
			}
		}
		/// <summary>
		/// The start and end positions are copied into ReqDart's own KVector3 type before sending.
		/// </summary>
		public void ReqDash(string skillId, Vector3 start, Vector3 end)
		{
			ReqDart reqDart = new ReqDart();
			reqDart.skillId = skillId;
			reqDart.startPos = new ReqDart.KVector3();
			reqDart.startPos.x = start.x;
			reqDart.startPos.y = start.y;
			reqDart.startPos.z = start.z;
			reqDart.endPos = new ReqDart.KVector3();
			reqDart.endPos.x = end.x;
			reqDart.endPos.y = end.y;
			reqDart.endPos.z = end.z;
			byte[] msg = MessageTools.Serialize<ReqDart>(reqDart);
			NetworkManager.GetInstance().SendToGame(1032107, msg);
		}
		/// <summary>
		/// Unlike the other handlers, this one deserializes a ResMakeFly from the byte buffer and
		/// length carried by the CNetworkByte parameter. Only player entities are passed, with
		/// their start and end points, to EntityToLuaTools.HitFly.
		/// </summary>
		private void _ResMakeFly(IParam param)
		{
			StaticParam.CNetworkByte cNetworkByte = param as StaticParam.CNetworkByte;
			ResMakeFly resMakeFly = MessageTools.deserialize<ResMakeFly>((byte[])cNetworkByte.m_content, cNetworkByte.m_len);
			CEntity entity = CEntityManager.GetInstance().GetEntity(resMakeFly.entityId);
			if (entity == null || !(entity is CPlayer))
			{
				return;
			}
			CPlayer player = (CPlayer)entity;
			List<Vector3> poses = new List<Vector3>
			{
				new Vector3(resMakeFly.startPos.x, resMakeFly.startPos.y, resMakeFly.startPos.z),
				new Vector3(resMakeFly.endPos.x, resMakeFly.endPos.y, resMakeFly.endPos.z)
			};
			EntityToLuaTools.HitFly(player, poses);
		}
		/// <summary>
		/// Listeners are keyed by numeric ids cast to EEventID, alongside the named
		/// OnClickRevival_Event. Each uses this instance as owner, so UninitService can drop them
		/// all with RemoveEventListenerOfObj.
		/// </summary>
		public void InitService()
		{
			Global.g_eventDispatcher.AddEventListener((EEventID)1031101, new Action<IParam>(this.ResUseSkill), this);
			Global.g_eventDispatcher.AddEventListener((EEventID)1031102, new Action<IParam>(this.ResUseEffect), this);
			Global.g_eventDispatcher.AddEventListener((EEventID)1031105, new Action<IParam>(this.ResDead), this);
			Global.g_eventDispatcher.AddEventListener((EEventID)1011121, new Action<IParam>(this.ResStartDash), this);
			Global.g_eventDispatcher.AddEventListener(EEventID.OnClickRevival_Event, new Action<IParam>(this.ReqRevive), this);
			Global.g_eventDispatcher.AddEventListener((EEventID)1031106, new Action<IParam>(this._ResRevive), this);
			Global.g_eventDispatcher.AddEventListener((EEventID)1031103, new Action<IParam>(this._ResComa), this);
			Global.g_eventDispatcher.AddEventListener((EEventID)1032106, new Action<IParam>(this._ResPkMode), this);
			Global.g_eventDispatcher.AddEventListener((EEventID)1031104, new Action<IParam>(this._ResChangeMark), this);
			Global.g_eventDispatcher.AddEventListener((EEventID)1011123, new Action<IParam>(_ResMakeFly), this);
			Global.g_eventDispatcher.AddEventListener((EEventID)2181107, new Action<IParam>(_ResChooseEntity), this);
		}
		public void UninitService()
		{
			Global.g_eventDispatcher.RemoveEventListenerOfObj(this);
		}
		public void ReqChooseEntity(int entid)
		{
			byte[] msg = MessageTools.Serialize<ReqChooseEntity>(new ReqChooseEntity
			{
				entityId = entid
			});
			NetworkManager.GetInstance().SendToGame(2182107, msg);
		}
		/// <summary>
		/// Layout: entity id, then a count, then that many triples of property type, property flag
		/// and float value, each applied with SetProperty. Types 1 and 27 also refresh the shared
		/// ChangeHpParam from CURRENT_HP and HP, truncated to int, and raise ChangeHp_Event on the
		/// entity. Triples are still read when the entity is missing.
		/// </summary>
		private void _ResChooseEntity(IParam param)
		{
			int entityId = BinaryStreamReader.Singleton.ReadInt32();
			int num = BinaryStreamReader.Singleton.ReadInt32();
			CDefender cDefender = (CDefender)CEntityManager.GetInstance().GetEntity(entityId);
			for (int i = 0; i < num; i++)
			{
				int num2 = BinaryStreamReader.Singleton.ReadInt32();
				int num3 = BinaryStreamReader.Singleton.ReadInt32();
				float num4 = BinaryStreamReader.Singleton.ReadFloat();
				if (cDefender != null)
				{
					cDefender.SetProperty((CDefender.EPropertyType)num2, (CDefender.EPropertyFlag)num3, num4);
					if (num2 == 1 || num2 == 27)
					{
						StaticParam.ChangeHpParam.m_Hp = (int)cDefender.GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
						StaticParam.ChangeHpParam.m_MaxHp = (int)cDefender.GetPropertyWithType(CDefender.EPropertyType.HP);
						cDefender.GetEventDispatcher().DispatchEvent(EEventID.ChangeHp_Event, StaticParam.ChangeHpParam);
					}
				}
			}
		}
	}
}
