/*
 * Holds one skill of one attacker: its config row, its trigger manager and the table of which
 * skills may interrupt it and after how long. Instances come from a class cache, so FakeCtr acts
 * as the constructor and resets state left by earlier use. CanUse combines the trigger check, the
 * interrupt check against the skill the attacker is casting, and target selection through
 * CTargetSelectorManager.
 */
using System.Collections.Generic;
using Data.Beans;

namespace Tower
{
    public class CSkill : IClassCache
    {
        public CSkill()
        {
        }

        public override void FakeCtr(IParam data)
        {
            base.FakeCtr(data);

            StaticParam.CSkillParam parame = data as StaticParam.CSkillParam;

            m_skillId = parame.m_skillId;
            m_attacker = parame.m_attacker;
            // The half id is the text before the first '+', e.g. "1001+2" gives "1001"; it is the
            // key other skills look up in their break tables.
            m_skillHalfId = m_skillId.Split('+')[0];

            m_breakSkillList.Clear();
            m_skillTriggerMgr.Destory();
            m_skillTriggerMgr.SetAttacker(m_attacker);
            m_skillBean = ConfigBean.getBean<t_skillBean, string>(m_skillId);

            // Without a config row the skill keeps an empty break table and no trigger.
            if (m_skillBean == null)
                return;

            if (m_skillBean.t_auto_use == 0)
            {
                m_skillTriggerMgr.AddTrigger(m_skillBean.t_trigger);
            }

            string[] param = m_skillBean.t_break_skill.Split(';');

            // t_break_skill is a ';'-separated list of "id+milliseconds" pairs; pairs without
            // exactly two parts are skipped, a repeated id keeps the last value, and times become
            // seconds, so "2001+1500" stores 2001 as 1.5.
            for (int i = 0, iMax = param.Length; i < iMax; ++i)
            {
                string[] list = param[i].Split('+');
                if (list == null || list.Length != 2)
                    continue;

                if (!m_breakSkillList.ContainsKey(list[0]))
                {
                    m_breakSkillList.Add(list[0], int.Parse(list[1]) / 1000.0f);
                }
                else
                {
                    m_breakSkillList[list[0]] = int.Parse(list[1]) / 1000.0f;
                }
            }
        }

        public bool Usable()
        {
            bool isUsable = m_skillTriggerMgr.CheckIsTrigger();

            if (isUsable && _BreakCurrent())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True as soon as any entry's threshold is at or below the given time, whatever skill it
        /// names.
        /// </summary>
        public bool HasBreakMeSkill(float mySkillTime)
        {
            var it = m_breakSkillList.GetEnumerator();
            while (it.MoveNext())
            {
                if (it.Current.Value <= mySkillTime)
                {
                    return true;
                }
            }

            return false;
        }

        public CEntity CanUse(CEntity defender)
        {
            if (Usable())
            {
                List<CEntity> selectList = CTargetSelectorManager.GetInstance().SelectTarget(m_attacker, m_skillBean.t_ref_target, defender);
                if (selectList.Count > 0)
                {
                    return selectList[0];
                }
            }

            return null;
        }

        public bool CanBreakMe(string skillId, float mySkillTime)
        {
            // A "-1" entry applies to every skill and, when present, decides alone: with {"-1":
            // 0.5}, 0.3 seconds returns false and 0.6 returns true.
            if (m_breakSkillList.ContainsKey("-1"))
            {
                return mySkillTime >= m_breakSkillList["-1"];
            }

            //对应的不可被打断的技能
            if (m_breakSkillList.ContainsKey(skillId))
            {
                return mySkillTime >= m_breakSkillList[skillId];
            }

            return false;
        }

        public Dictionary<string, float> GetBreakSkillList()
        {
            return m_breakSkillList;
        }

        private bool _BreakCurrent()
        {
            // 当攻击者没在使用技能时
            CActivity curActivity = m_attacker.GetActivityMgr().GetFirstActivity();
            // A running cast is found by looking up its full id in the attacker's skill manager
            // and asking whether this skill's half id may break it at the elapsed time; an unknown
            // cast skill also counts as breakable.
            CUseSkillActivity castActivity = curActivity as CUseSkillActivity;
            if (curActivity == null || castActivity == null)
            {
                return true;
            }

            string curSkillId = castActivity.GetSkillID();

            CSkill curSkill = m_attacker.GetSkillMgr().GetSkill(curSkillId);
            if (curSkill != null)
            {
                return curSkill.CanBreakMe(m_skillHalfId, castActivity.GetTotalPassedTime());
            }

            return true;
        }

        public void SkillUsed()
        {
            m_skillTriggerMgr.SkillUsed();
        }

        private string m_skillId;
        private string m_skillHalfId;
        private CAttacker m_attacker;
        private t_skillBean m_skillBean;
        private CSkillTriggerMgr m_skillTriggerMgr = new CSkillTriggerMgr();

        // 表示当前技能的不可被打断的技能列表（字符串为ID）
        private Dictionary<string, float> m_breakSkillList = new Dictionary<string, float>();
    }
}
