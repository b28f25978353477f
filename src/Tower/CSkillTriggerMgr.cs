/*
 * Holds at most one trigger per type for a skill, built from a config string. A skill may fire
 * only when every held trigger is ready, and using it notifies each trigger.
 */
using System.Collections.Generic;

namespace Tower
{
    public class CSkillTriggerMgr
    {
        public CEntity m_attacker;
        /// <summary>
        /// Keyed by trigger type, so each type appears at most once.
        /// </summary>
        public Dictionary<CSkillTrigger.ETriggerType, CSkillTrigger> m_trigger = new Dictionary<CSkillTrigger.ETriggerType, CSkillTrigger>(new CSkillTrigger.ETriggerTypeCompare());

        public CSkillTriggerMgr()
        {

        }

        /// <summary>
        /// Parses "type+args;type+args", e.g. "1+2000" makes a CD trigger with a 2-second cooldown;
        /// a type already held is re-initialised instead of added again, and types other than CD
        /// are ignored.
        /// </summary>
        public void AddTrigger(string strTrgCond)
        {
            // Null or empty input is logged and ignored.
            if (strTrgCond == null || strTrgCond.Length < 1)
            {
                Debuger.Err("[CSkillTrigger:AddTrigger]: 参数不能为空");
                return;
            }

            string[] arrCond = strTrgCond.Split(';');
            if (arrCond.Length < 1)
            {
                Debuger.Err("[CSkillTrigger:AddTrigger]: 参数错误");
                return;
            }

            for (int i = 0; i < arrCond.Length; i++)
            {
                string[] info = arrCond[i].Split('+');
                // int.Parse throws if the type field is not a whole number.
                int triType = int.Parse(info[0]);
                CSkillTrigger csTrigger = null;

                if (m_trigger.ContainsKey((CSkillTrigger.ETriggerType)triType))
                {
                    csTrigger = m_trigger[(CSkillTrigger.ETriggerType)triType];
                }
                else if (triType == (int)CSkillTrigger.ETriggerType.CD)
                {
                    csTrigger = CClassCacheManager.New<CCDTrigger>();
                    m_trigger.Add(CSkillTrigger.ETriggerType.CD, csTrigger);
                }

                if (csTrigger != null)
                {
                    // The whole split entry is passed, so Init sees the type at index 0 and its
                    // arguments after it.
                    csTrigger.Init(info);
                }
            }
        }

        /// <summary>
        /// Returns false as soon as one trigger is not ready; with no triggers it returns true.
        /// </summary>
        public bool CheckIsTrigger()
        {
            if (m_trigger != null)
            {
                foreach (var item in m_trigger)
                {
                    if (!item.Value.CheckIsTrigger())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public void SkillUsed()
        {
            if (m_trigger != null)
            {
                foreach (var item in m_trigger)
                {
                    item.Value.SkillUsed();
                }
            }
        }

        /// <summary>
        /// Hands each trigger back to the class cache and empties the map, so the manager can be
        /// filled again.
        /// </summary>
        public void Destory()
        {
            foreach (var item in m_trigger)
            {
                CClassCacheManager.Delete(item.Value);
            }
            m_trigger.Clear();
        }

        public void SetAttacker(CAttacker attacker)
        {
            m_attacker = attacker;
        }
    }
}
