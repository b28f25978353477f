/*
 * Owns the CSkill instances of one attacker, keyed by skill id. Skills are created and returned
 * through CClassCacheManager, and the attacker comes from the init parameter in FakeCtr, so
 * FakeCtr must run before RegisterSkill.
 */
using System.Collections.Generic;

namespace Tower
{
    public class CSkillManager : IClassCache
    {

        public CSkillManager()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            StaticParam.CSkillMgrInitParam initParam = param as StaticParam.CSkillMgrInitParam;
            if (initParam != null)
            {
                m_attacker = initParam.m_attacker;
            }
            else
            {
                // On a wrong parameter type m_attacker keeps whatever value it already had.
                Debuger.Err("CSkillManager 缓存构造参数异常, ", param.GetType().FullName);
            }
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
            m_killMap.Clear();
        }

        public void RegisterSkill(string skillId)
        {
            if (string.IsNullOrEmpty(skillId) || m_killMap.ContainsKey(skillId))
            {
                Debuger.Err("当前技能已经注册:" + skillId);
                return;
            }

            // The shared StaticParam.SkillParam object is filled just before New, and
            // CSkill.FakeCtr reads the attacker and id from the parameter it is given.
            StaticParam.SkillParam.m_attacker = m_attacker;
            StaticParam.SkillParam.m_skillId = skillId;
            m_killMap.Add(skillId, CClassCacheManager.New<CSkill>(StaticParam.SkillParam));
        }

        public void UnregisterSkill(string skillId)
        {
            if (string.IsNullOrEmpty(skillId))
            {
                return;
            }

            if (!m_killMap.ContainsKey(skillId))
            {
                Debuger.Err("当前技能没有注册:" + skillId);
                return;
            }

            // The skill goes back to the cache before its key is dropped.
            CClassCacheManager.Delete(m_killMap[skillId]);
            m_killMap.Remove(skillId);
        }

        public CSkill GetSkill(string skillId)
        {
            if (m_killMap.ContainsKey(skillId))
            {
                return m_killMap[skillId];
            }

            return null;
        }

        public List<string> GetAllSkills()
        {
            // Returns a fresh copy of the ids, so callers can change it without touching the map.
            return new List<string>(m_killMap.Keys);
        }

        private CAttacker m_attacker;
        private Dictionary<string, CSkill> m_killMap = new Dictionary<string, CSkill>();
    }
}
