/*
 * Adds skills and effect playback to a moving entity. A skill manager is created in the
 * constructor, filled with skill ids read from the instance stream, and torn down in FakeDtr.
 * UseNagetiveEffect looks up a skill effect in config and plays either an effect at a target or a
 * bullet toward it, followed by a delayed impact effect timed by the bullet's travel. Attack plays
 * one effect described by a timer parameter and records the ids it starts. Both fill the shared
 * StaticParam.AddEffectParam before each AddEffect call.
 */
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Tower
{
    // 可被攻击个体
    public class CAttacker : CMover
    {
        private CSkillManager m_skillMgr = null;
        private float EXTREMELY_PROPORTIONAL_CONS = 10000;

        public CAttacker()
        {
            // The shared init parameter must name this attacker before the skill manager is
            // created from it.
            StaticParam.SkillMgrInitParam.m_attacker = this;
            m_skillMgr = CClassCacheManager.New<CSkillManager>(StaticParam.SkillMgrInitParam);
        }

        public override CEntity.EEntityType GetEntityType()
        {
            return CEntity.EEntityType.Attacker;
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
            m_skillMgr.FakeDtr();
        }

        protected override void InstanceProperty()
        {
            base.InstanceProperty();
            // Adds a property value for each type id from 101 to 126 (26 entries) that the base
            // setup did not already create, so later lookups of these types find an entry.
            for (int i = 101; i < 127; ++i)
            {
                if (!m_propertyValueMap.ContainsKey((CDefender.EPropertyType)i))
                {
                    m_propertyValueMap.Add((CDefender.EPropertyType)i, CClassCacheManager.New<CPropertyValue>());
                }
            }
        }

        public override bool InitInstance(object data)
        {
            base.InitInstance(data);
            BinaryStreamReader BSR = BinaryStreamReader.Singleton;
            // A 16-bit count is followed by that many skill id strings, read after the base
            // class's fields.
            int iCount = BSR.ReadInt16();
            for (int i = 0; i < iCount; ++i)
            {
                string str = BSR.ReadString();
                m_skillMgr.RegisterSkill(str);
            }
            return true;
        }

        public override void EnterMap()
        {
            base.EnterMap();
        }

        public override void LeaveMap()
        {
            base.LeaveMap();
        }

        public CSkillManager GetSkillMgr()
        {
            return m_skillMgr;
        }

        public virtual void UseSkill(string skillId, CActivity target = null)
        {
            // Skills are carried out only when the entity has no Attack mark; otherwise the call
            // is silently dropped.
            if (GetMarkMgr().IsNoMark(EMark.Attack))
            {
                GetActivityMgr().ExcuteSingleActivity(target);
            }
        }

        public void UseNagetiveEffect(int eftId, int selectionId)
        {
            t_skill_effectBean eftBean = ConfigBean.getBean<t_skill_effectBean, int>(eftId);
            // An unknown effect id or a missing reference entity ends the call before any sound or
            // effect plays.
            if (eftBean == null)
            {
                return;
            }

            CEntity selectEntity = CEntityManager.GetInstance().GetEntity(selectionId);
            if (selectEntity == null)
            {
                Debuger.Err("CAttacker.UseNagetiveEffect >> 找不到参考目标实体 ");
                return;
            }

            if (eftBean.t_effect_sound > 0)
            {
                t_soundBean sndBean = ConfigBean.getBean<t_soundBean, int>(eftBean.t_effect_sound);
                if (sndBean != null)
                {
                    CAudioManager.GetInstance().PlayEffect(sndBean.t_resource);
                }
            }

            Vector3 pos = GetPosition();
            Vector3 direction = selectEntity.GetPosition() - pos;
            // When the two positions almost coincide, their difference gives no usable direction,
            // so the entity's own facing is used instead.
            if (direction.magnitude < 0.001f)
            {
                direction = GetDirection();
            }

            // Type 1 plays only the special effect at the target. Type 2 fires a bullet from this
            // entity and plays the special effect at the target later. Other types play nothing
            // beyond the sound.
            if (eftBean.t_effect_type == 1)
            {
                if (eftBean.t_special_effect > 0)
                {
                    StaticParam.AddEffectParam.type = EViewEffectEType.Normal;
                    StaticParam.AddEffectParam.effectId = eftBean.t_special_effect;
                    StaticParam.AddEffectParam.forward = direction;
                    StaticParam.AddEffectParam.hasPos = true;
                    StaticParam.AddEffectParam.pos = selectEntity.GetPosition();
                    Global.g_effectManager.AddEffect(StaticParam.AddEffectParam);
                }
            }
            else if (eftBean.t_effect_type == 2)
            {
                if (eftBean.t_bullet_effect > 0)
                {
                    StaticParam.AddEffectParam.type = EViewEffectEType.Bullet;
                    StaticParam.AddEffectParam.effectId = eftBean.t_bullet_effect;
                    StaticParam.AddEffectParam.forward = direction;
                    StaticParam.AddEffectParam.hasPos = true;
                    StaticParam.AddEffectParam.pos = pos;
                    StaticParam.AddEffectParam.selectionId = selectionId;
                    StaticParam.AddEffectParam.speed = eftBean.t_speed;
                    Global.g_effectManager.AddEffect(StaticParam.AddEffectParam);
                }

                if (eftBean.t_special_effect > 0)
                {
                    float createTime = 0;
                    if (eftBean.t_speed > 0)
                    {
                        // t_speed is in hundredths of a unit per second: with 10 units between
                        // them and t_speed 500, the bullet moves 5 units a second, so the impact
                        // effect waits 2 seconds. A speed of zero or less gives no delay.
                        createTime = Vector3.Distance(pos, selectEntity.GetPosition()) / (eftBean.t_speed / 100.0f);
                    }

                    CTimerManager.GetInstance().AddDelay(createTime, this, (objs) =>
                    {
                        StaticParam.AddEffectParam.type = EViewEffectEType.Normal;
                        StaticParam.AddEffectParam.effectId = eftBean.t_special_effect;
                        StaticParam.AddEffectParam.forward = direction;
                        StaticParam.AddEffectParam.hasPos = true;
                        // The target's position is read when the timer fires, so the impact effect
                        // appears where the target is then, not where it was at launch.
                        StaticParam.AddEffectParam.pos = selectEntity.GetPosition();
                        Global.g_effectManager.AddEffect(StaticParam.AddEffectParam);
                    });
                }
            }
        }

        public void Attack(IParam param)
        {
            // Every value needed is copied to locals because the parameter is returned to the
            // cache at the end of this method.
            var tmp = param as CUseSkillEffectTimerParam;
            int specialEffect = tmp.m_specialEffect;
            EViewEffectEType type = tmp.m_type;
            int speed = tmp.m_speed;
            Vector3 direction = tmp.m_dir;
            Vector3 position = tmp.m_pos;
            int selecttId = tmp.m_selectId;
            List<ulong> effectIds = tmp.m_effectIds;
            List<int> sndList = tmp.m_sndList;
            float fromTime = tmp.fromTime;

            // A bullet always starts from this entity's current position; other effect types use
            // the position stored in the parameter.
            if (type == EViewEffectEType.Bullet)
            {
                Vector3 pos = GetPosition();
                StaticParam.AddEffectParam.type = type;
                StaticParam.AddEffectParam.effectId = specialEffect;
                StaticParam.AddEffectParam.forward = direction;
                StaticParam.AddEffectParam.hasPos = true;
                StaticParam.AddEffectParam.pos = pos;
                StaticParam.AddEffectParam.selectionId = selecttId;
                StaticParam.AddEffectParam.speed = speed;
                StaticParam.AddEffectParam.fromTime = fromTime;
                ulong eftId = Global.g_effectManager.AddEffect(StaticParam.AddEffectParam);
                // The new effect id is appended to the list carried by the parameter, which stays
                // with whoever holds that list.
                effectIds.Add(eftId);
            }
            else
            {
                StaticParam.AddEffectParam.type = type;
                StaticParam.AddEffectParam.effectId = specialEffect;
                StaticParam.AddEffectParam.forward = direction;
                StaticParam.AddEffectParam.hasPos = true;
                StaticParam.AddEffectParam.pos = position;
                StaticParam.AddEffectParam.selectionId = selecttId;
                StaticParam.AddEffectParam.speed = speed;
                StaticParam.AddEffectParam.fromTime = fromTime;
                ulong eftId = Global.g_effectManager.AddEffect(StaticParam.AddEffectParam);
                effectIds.Add(eftId);
            }

            if (tmp.m_sndId > 0)
            {
                t_soundBean sndBean = ConfigBean.getBean<t_soundBean, int>(tmp.m_sndId);
                if (sndBean != null)
                {
                    int sndPlayId = CAudioManager.GetInstance().PlayEffect(sndBean.t_resource);
                    // The sound's play id is recorded in the parameter's sound list the same way;
                    // a missing sound config is skipped.
                    sndList.Add(sndPlayId);
                }
            }

            // The parameter goes back to the cache here, so the caller must not use it after
            // Attack returns.
            CClassCacheManager.Delete<CUseSkillEffectTimerParam>(ref tmp);
        }
    }
}
