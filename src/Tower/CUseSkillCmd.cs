/*
 * Carries one skill cast. FakeCtr copies the skill id, direction, position, target id and start
 * time from the pooled param, and uses the target entity's position when that target exists.
 * RunCmd, which can run only with no activity in progress, fills the shared activity param, builds
 * a pooled CUseSkillActivity and gives it to the attacker's UseSkill.
 */
using UnityEngine;

/// <summary>
/// CActivityCmd的一个具体命令- CUseSkillCmd
/// 攻击者释放技能
/// </summary>

namespace Tower
{
    public class CUseSkillCmd : CActivityCmd
    {
        //技能方向
        Vector3 m_dir;
        //技能释放位置
        Vector3 m_pos;
        string m_skillId;
        //选中目标id
        int m_selectId;
        float m_startTime;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CUseSkillCmd()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            StaticParam.CUseSkillCmdParam cmdParam = param as StaticParam.CUseSkillCmdParam;
            m_skillId = cmdParam.m_skillId;
            m_selectId = cmdParam.m_targetId;
            m_dir = cmdParam.m_dir;
            m_pos = cmdParam.m_pos;
            m_startTime = cmdParam.m_startTime;

            //选中的目标存在时，以目标所在位置为释放位置
            CEntity target = CEntityManager.GetInstance().GetEntity(m_selectId);
            // The target's position is read once, when the command is built, so later movement of
            // the target does not change it.
            if (target != null)
            {
                m_pos = target.GetPosition();
            }
        }

        /// <summary>
        /// 只有在没有正在执行的Activity时才能执行
        /// </summary>
        public override bool CanRunCmd(CActivity activity)
        {
            return activity == null;
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        public override void RunCmd(CEntity entity)
        {
            CAttacker attacker = entity as CAttacker;
            // Entities that are not CAttacker are logged and ignored.
            if (attacker == null)
            {
                Debuger.Err("CUseSkillCmd.RunCmd >> 实体不是攻击者，无法进行攻击");
                return;
            }

            // This shared static param is filled just before New, which reads it while building
            // the activity.
            StaticParam._CUseSkillActivityParam.dir = m_dir;
            StaticParam._CUseSkillActivityParam.selectPos = m_pos;
            StaticParam._CUseSkillActivityParam.selectId = m_selectId;
            StaticParam._CUseSkillActivityParam.skillID = m_skillId;
            StaticParam._CUseSkillActivityParam.entity = entity;
            StaticParam._CUseSkillActivityParam.fromTime = m_startTime;
            CUseSkillActivity skillActivity = CClassCacheManager.New<CUseSkillActivity>(StaticParam._CUseSkillActivityParam);
            attacker.UseSkill(m_skillId, skillActivity);
        }
    }
}
