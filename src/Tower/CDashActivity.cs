/*
 * Moves an entity in a straight line toward a target point for a skill, taking speed, maximum and
 * minimum length, action, effect and sound from the skill's config row. FakeCtr stores the target,
 * the skill id and an optional speed. InitActivity parses the config, faces the target, starts the
 * effect, sound and animation and adds two ranges of marks. DoActivity steps the entity each tick
 * until a stop condition is met, and ActivityOver removes the effect, sound and marks again. When
 * the entity is the local role, the server is told when the dash starts and where it stops.
 */
using System;
using UnityEngine;

namespace Tower
{
    // 使用技能进行的冲刺活动
    public class CDashActivity : CActivity
    {
        /// <summary>
        /// Speed and lengths are in hundredths of a world unit: DoActivity divides each step by 100
        /// before moving, and multiplies the world distance to the target by 100 before comparing
        /// it with minLength.
        /// </summary>
        protected int speed;
        protected int maxLength;
        protected string skillId;
        protected Vector3 m_dir;
        protected float totalDistance;
        protected int minLength;
        protected Vector3 targetPos;
        /// <summary>
        /// Zero means no effect was created; ActivityOver checks for this before removing anything.
        /// </summary>
        private ulong m_doEftId;
        /// <summary>
        /// Decides which manager owns m_doEftId: 1 means the entity's own effect manager and any
        /// other value the global one. ActivityOver picks the manager by the same value.
        /// </summary>
        private int effectType;
        private int playSoundId;
        
        public CDashActivity() : base()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            StaticParam.CDashParam aParam = param as StaticParam.CDashParam;
            targetPos = aParam.targetPos;
            skillId = aParam.skillId;
            speed = aParam.speed;
            totalDistance = 0.0f;
        }

        public override bool InitActivity()
        {
            Data.Beans.t_skillBean skillBean = ConfigBean.getBean<Data.Beans.t_skillBean, string>(skillId);
            if (skillBean == null)
            {
                SetActivityStatus(EActivityStatus.Over);
                return false;
            }

            // t_teleport_behavior holds '+'-separated speed, maximum length and minimum length.
            // With fewer than three parts the activity ends before any effect, sound or mark is
            // started.
            string[] strings = skillBean.t_teleport_behavior.Split('+');

            if (strings.Length < 3)
            {
                SetActivityStatus(EActivityStatus.Over);
                return false;
            }
            // A nonzero speed from the param overrides the config speed.
            speed = speed == 0 ? int.Parse(strings[0]) : speed;
            maxLength = int.Parse(strings[1]);
            minLength = int.Parse(strings[2]);
            
            // t_teleport_show needs four '+'-separated parts, read below as action name, effect
            // type, effect id and sound id.
            strings = skillBean.t_teleport_show.Split('+');
            if (strings.Length < 4)
            {
                SetActivityStatus(EActivityStatus.Over);
                return false;
            }
            // The direction is fixed once here, and DoActivity reuses it each tick instead of
            // re-aiming at the target.
            m_dir = (targetPos - m_entity.GetPosition()).normalized;
            m_entity.SetDirection(m_dir, 0.1f);
            // Only the local role's dash is reported to the server.
            if(CRole.GetInstance().GetEntityID() == m_entity.GetEntityID())
            {
                CBattleService.GetInstance().ReqDash(skillId, m_entity.GetPosition(), targetPos);
            }
            
            // The param object is a shared static instance, so each field the effect uses is
            // assigned here; hasPos is set on both branches.
            CAddViewEffectParam param = StaticParam.AddEffectParam;
            param.type = EViewEffectEType.Normal;
            param.effectId = int.Parse(strings[2]);
            param.forward = m_dir;
            effectType = int.Parse(strings[1]);
            if (effectType == 1)
            {
                // 附着于角色的特效 - 只支持Normal类型的特效
                if (param.effectId != 0)
                {
                    param.forward = Vector3.forward;
                    param.hasPos = false;
                    m_doEftId = m_entity.GetEffectMgr().AddEffect(param);
                }
            }
            else
            {
                // 两点直接的特效
                if (param.effectId != 0)
                {
                    param.hasPos = true;
                    param.pos = m_entity.GetPosition();
                    m_doEftId = Global.g_effectManager.AddEffect(param);
                }
            }

            
            // A sound id of 0 or below plays nothing.
            int soundId = int.Parse(strings[3]);
            if (soundId > 0)
            {
            	Data.Beans.t_soundBean skillTrack = ConfigBean.getBean<Data.Beans.t_soundBean, int>(soundId);
                if (skillTrack != null) {
                    playSoundId = CAudioManager.GetInstance().PlayEffect(skillTrack.t_resource);
                }
            }
            
            totalDistance = 0.0f;

            string actionName = strings[0];
            m_entity.SetState(CEntity.EEntityState.Attack, m_entity.TranslateAction(actionName));

            // Marks 1 to 10 and 100 to 106 are added here, and ActivityOver removes exactly these
            // ranges, so the two pairs of loops must stay in step.
            for (int i = 1; i < 11; i++)
            {
                m_entity.GetMarkMgr().AddMark((EMark) i);
            }

            for (int i = 100; i < 107; i++)
            {
                m_entity.GetMarkMgr().AddMark((EMark) i);
            }

            return base.InitActivity();
        }

        public override bool ActivityOver()
        {
            // The stop position and facing are sent only for the local role, matching the ReqDash
            // sent in InitActivity.
            if (CRole.GetInstance().GetEntityID() == m_entity.GetEntityID())
            {
                CMapService.GetInstance().ReqStopMove(m_entity.GetPosition(), m_entity.GetDirection());
            }
            
            if (m_doEftId > 0)
            {
                if (effectType != 1)
                {
                    Global.g_effectManager.RemoveEffect(m_doEftId);
                }
                else
                {
                    m_entity.GetEffectMgr().RemoveEffect(m_doEftId);
                }
            }
            CAudioManager.GetInstance().Stop(playSoundId);
            
            for (int i = 1; i < 11; i++)
            {
                m_entity.GetMarkMgr().RemoveMark((EMark) i);
            }

            for (int i = 100; i < 107; i++)
            {
                m_entity.GetMarkMgr().RemoveMark((EMark) i);
            }
            return base.ActivityOver();
        }

        /// <summary>
        /// Each tick moves dt*speed hundredths along m_dir. For example, speed 1000 and dt 0.02
        /// give len 20, a world step of 0.2, and add 20 to totalDistance. The dash ends with true
        /// once totalDistance reaches maxLength, once the target is within minLength hundredths, or
        /// when the next position is not walkable; otherwise the method returns false.
        /// </summary>
        public override bool DoActivity(float dt)
        {
            //1、计算方向 同技能方向
            m_entity.SetDirection(m_dir, 0.1f);
            
            //2、判断是否已经达到最大路径
            if (totalDistance >= maxLength)
            {
                // 达到最大距离了 结束
                SetActivityStatus(EActivityStatus.Over);
                return true;
            }
            
            //计算距离
            float dist = Vector3.Distance(targetPos, m_entity.GetPosition())*100;
            if (dist <= minLength)
            {
                SetActivityStatus(EActivityStatus.Over);
                return true;
            }

            //3、计算一般距离
            float len = dt * speed;
            
            Vector3 lenVec = (len / 100) * m_dir;

            Vector3 targetEntityPos = lenVec + m_entity.GetPosition();
            // On a blocked tile the entity does not move that tick, and the dash ends where it
            // stands.
            if (CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(targetEntityPos), 1))
            {
                m_entity.SetPosition(targetEntityPos);
                totalDistance += len;
            }
            else
            {
                //4、根据刚性达到的距离
                SetActivityStatus(EActivityStatus.Over);
                return true;
            }
            
            return false;
        }
    }
}
