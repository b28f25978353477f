/*
 * Keeps candidates by faction checks against the attacker. Parameter id 1 adds entities whose
 * CDefender.BuffAble(attacker) holds, id 2 adds those whose DebuffAble(attacker) holds, and other
 * ids add nothing. Results are grouped in parameter order, then list order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    class CFactionTargetSelector : CTargetSelector
    {
        public override List<CEntity> SelectTarget(CAttacker attacker, List<CEntity> list, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection)
        {
            m_resultList.Clear();
            if (list.Count == 0 || parame.Count == 0|| attacker == null)
                return m_resultList;
            for (int i = 0, n = parame.Count; i < n; i++)
            {
                int parameID = int.Parse(parame[i]);
                for (int j = 0, count = list.Count; j < count; j++)
                {
                    if (parameID == 1 && ((CDefender)list[j]).BuffAble(attacker) && !_IsContains(list[j]))
                        m_resultList.Add(list[j]);
                    if (parameID == 2 && ((CDefender)list[j]).DebuffAble(attacker) && !_IsContains(list[j]))
                        m_resultList.Add(list[j]);
                }
            }
            return m_resultList;
        }

        /// <summary>
        /// Linear search with ==, costing one pass over the results per candidate. With parameters
        /// "1","2", an entity passing both checks appears once, at its id-1 position.
        /// </summary>
        private bool _IsContains(CEntity defender)
        {
            for (int i = 0, count = m_resultList.Count; i < count; i++)
            {
                if (defender == m_resultList[i])
                    return true;   
            }
            return false;
        }
    }
}
