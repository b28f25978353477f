/*
 * Filters the incoming list by entity kind: type code 1 keeps entities that are CPlayer, and every
 * other entity or code logs an error. It needs a non-empty list, so it only yields results after
 * an earlier stage, and each code scans the whole list, so "1+1" adds each player twice.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    public class CTypeTargetSelector : CTargetSelector
    {
        public override List<CEntity> SelectTarget(CAttacker attacker, List<CEntity> list, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection)
        {
            m_resultList.Clear();

            if (attacker == null || list.Count == 0 || parame.Count == 0)
            {
                Debuger.Err("SelectTarget参数异常", attacker, list.Count, parame.Count);
                return m_resultList;
            }

            for (int i = 0; i < parame.Count; ++i)
            {
                int curType = int.Parse(parame[i]);
                for (int j = 0; j < list.Count; ++j)
                {
                    if (curType == 1 && list[j] as CPlayer != null)
                    {
                        m_resultList.Add(list[j]);
                    }
                    else
                    {
                        Debuger.Err("SelectTarget中参数ID或实体对象为空");
                    }
                }
            }

            return m_resultList;
        }
    }
}
