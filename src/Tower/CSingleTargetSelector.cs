/*
 * Picks entities by role rather than by area: each entry in parame adds the attacker (1) or the
 * given target (2) to m_resultList in order, and the incoming list is only used in the error log.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    public class CSingleTargetSelector : CTargetSelector
    {

        public override List<CEntity> SelectTarget(CAttacker attacker, List<CEntity> list, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection)
        {
            m_resultList.Clear();

            // Rejects the whole call when there is no attacker or no parameters, returning the
            // cleared shared list.
            if (attacker == null || parame.Count == 0)
            {
                Debuger.Err("SelectTarget参数异常", attacker, list.Count, parame.Count);
                return m_resultList;
            }

            // Entries are handled independently, so "2+1" yields [target, attacker] and a repeated
            // code adds the same entity again; a missing target or an unknown code is logged and
            // skipped without stopping the loop.
            for (int i = 0; i < parame.Count; ++i)
            {
                int cur_param = int.Parse(parame[i]);

                switch (cur_param)
                {
                    case 1:
                        {
                            if (attacker == null)
                            {
                                Debuger.Err("攻击者为空");
                            }
                            else
                            {
                                m_resultList.Add(attacker);
                            }
                            
                            break;
                        }

                    case 2:
                        {
                            if (target == null)
                            {
                                Debuger.Err("攻击目标为空");
                            }
                            else
                            {
                                m_resultList.Add(target);
                            }
                            break;
                        }

                    default:
                        {
                            Debuger.Err("参数错误，未找到相应类型");
                            break;
                        }
                }
            }

            return m_resultList;
        }
    }
}
