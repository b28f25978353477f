/*
 * Filters candidates by hit points, using the first string parameter as a mode: lowest or highest
 * current-to-maximum ratio, lowest or highest current value, or every entity whose ratio lies
 * strictly above or below a percentage. SelectTarget clears the inherited m_resultList and
 * dispatches to one of three private helpers. Each helper appends into that same list and returns
 * it. The two extreme-value helpers scan twice, first to find the extreme and then to collect
 * every entity equal to it, so tied entities are all returned.
 */
using System.Collections.Generic;
using UnityEngine;
using Tower;

/// <summary>
///  血量选择器,选择参数
/// 1代表百分比最低,
/// 2代表数值最低,
/// 3代表百分比最高,
/// 4代表数值最高,
/// 5代表百分比高于N,
/// 6代表百分比低于N,
/// </summary>
namespace Tower
{
    public class BloodTargetSelector : CTargetSelector
    {
        /// <summary>
        /// Returns the selector's own m_resultList, which the next call clears, so a caller that
        /// keeps results across calls needs a copy. The helpers cast every entry to CAttacker, so
        /// an entry of another type throws InvalidCastException.
        /// </summary>
        public override List<CEntity> SelectTarget(CAttacker attacker, List<CEntity> list, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection)
        {
            m_resultList.Clear();
            // A missing attacker, an empty candidate list or no parameters is logged through
            // Debuger.Err and yields an empty list. The attacker is not used beyond this check.
            if (attacker == null || list.Count == 0 || parame.Count == 0)
            {
                Debuger.Err("SelectTarget参数异常", attacker, list.Count, parame.Count);
                return m_resultList;
            }
                
            // int.Parse throws on a non-numeric mode string instead of falling through to the
            // default case.
            int validatorParame = int.Parse(parame[0]);
            switch (validatorParame)
            {
                case 1://百分比最低
                    return _SelectByRate(list, true);
                case 2://数值最低
                    return _SelectByValue(list, true);
                case 3://百分比最高
                    return _SelectByRate(list, false);
                case 4://数值最高
                    return _SelectByValue(list, false);
                case 5://百分比高于N
                    // Modes 5 and 6 read the percentage from parame[1]. If it is absent, they
                    // break out and return the cleared, empty list.
                    if (parame.Count > 1 && parame[1] != null)
                        return _SelectByFixRate(list, false, int.Parse(parame[1]));
                    break;
                case 6://百分比低于N
                    if (parame.Count > 1 && parame[1] != null)
                        return _SelectByFixRate(list, true, int.Parse(parame[1]));
                    break;
                default:
                    Debuger.Err("SelectTarget中参数ID为空", validatorParame);
                    break;
            }
            return m_resultList;
        }

        /// <summary>
        /// 血量数值排序
        /// </summary>
        /// <param name="list"></param>
        /// <param name="isLowest"></param>
        /// <returns></returns>
        private List<CEntity> _SelectByValue(List<CEntity> list, bool isLowest)
        {
            // Seeded with int.MaxValue when looking for the minimum, so any real HP replaces it,
            // and with 0 when looking for the maximum. Entities at 0 current HP cannot set the
            // extreme.
            float tempValue = 0;
            //做一个设定最小化的参数
            if (isLowest)
                tempValue = int.MaxValue;
            else
                tempValue = 0;
            float property1 = 0;
      
            //排大小
            for (int i = 0, count = list.Count; i < count; i++)
            {
                property1 = ((CAttacker)list[i]).GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
                if (property1 == 0)
                    continue;

                //当前对象选择参数为最小对象,并且当前比最小的值更低,允许
                //当前对象选择参数为最大对象,并且当前比最大的值更高,允许
                if ((tempValue > property1 && isLowest) || (tempValue < property1 && !isLowest))
                    tempValue = property1;
            }

            // Collects every entity equal to the extreme. For example, current HP of 30, 50 and 30
            // with isLowest gives 30 and returns both 30s in list order.
            for (int i = 0, count = list.Count; i < count; i++)
            {
                property1 = ((CAttacker)list[i]).GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
                if (tempValue == property1)
                    m_resultList.Add(list[i]);
            }

            return m_resultList;
        }

        /// <summary>
        /// 血量百分比固定数值选择
        /// </summary>
        /// <param name="list"></param>
        /// <param name="isLower"></param>
        /// <param name="fixRate"></param>
        /// <returns></returns>
        private List<CEntity> _SelectByFixRate(List<CEntity> list, bool isLower, int fixRate)
        {
            // A percentage outside 0 to 100 returns the empty list without scanning.
            if (fixRate < 0 || fixRate > 100)
                return m_resultList;

            float tempValue = fixRate / 100f;
            float property2 = 0;
            float property1 = 0;
            //筛选
            for (int i = 0, count = list.Count; i < count; i++)
            {
                property2 = ((CAttacker)list[i]).GetPropertyWithType(CDefender.EPropertyType.HP);
                property1 = ((CAttacker)list[i]).GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
                // An entity with no maximum HP, no current HP, or current HP above maximum is
                // never selected.
                if (property2 == 0 || property1 == 0 || property1 > property2)
                    continue;
                
                float tempValue2 = property1 / property2;
                // Comparisons are strict. With fixRate 30 (ratio 0.3), an entity at 25/100 is kept
                // when isLower is true, one at 30/100 is kept in neither mode, and one at 40/100
                // only when isLower is false.
                if ((tempValue2 < tempValue && isLower) || (tempValue2 > tempValue && !isLower))
                    m_resultList.Add(list[i]);
            }
            return m_resultList;
        }

        /// <summary>
        ///血量百分比排序
        /// </summary>
        /// <param name="list"></param>
        /// <param name="isLowest"></param>
        /// <returns></returns>
        private List<CEntity> _SelectByRate(List<CEntity> list, bool isLowest)
        {
            // Ratios that pass the filter lie in (0, 1], so the seed of 1 (minimum) or 0 (maximum)
            // brackets every valid value. If every entity is at full HP and isLowest is true, the
            // seed stays 1 and all of them match.
            float tempValue = 0;
            //做一个设定最小化的参数 
            if (isLowest)
                tempValue = 1;
            else
                tempValue = 0;
            float property2 = 0;
            float property1 = 0;
            //排大小
            for (int i = 0, count = list.Count; i < count; i++)
            {
                property2 = ((CAttacker)list[i]).GetPropertyWithType(CDefender.EPropertyType.HP);
                property1 = ((CAttacker)list[i]).GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
                if (property2 == 0 || property1 == 0 || property1 > property2)
                    continue;
                
                //计算出对象当前所处的百分比
                float tempValue2 = property1 / property2;
                //当前对象选择参数为最小对象,并且当前比最小的值更低,允许
                //当前对象选择参数为最大对象,并且当前比最大的值更高,允许
                if ((tempValue > tempValue2 && isLowest) || (tempValue < tempValue2 && !isLowest))
                {
                    tempValue = tempValue2;
                }
            }

            //选出对象
            for (int i = 0, count = list.Count; i < count; i++)
            {
                // Recomputes the same division as the first pass, so the exact float comparison
                // matches the stored extreme. For example, 40/100 and 20/50 give the same 0.4 and
                // are both returned as lowest.
                property2 = ((CAttacker)list[i]).GetPropertyWithType(CDefender.EPropertyType.HP);
                property1 = ((CAttacker)list[i]).GetPropertyWithType(CDefender.EPropertyType.CURRENT_HP);
                float tempValue2 = property1 / property2;
                if (tempValue == tempValue2)
                    m_resultList.Add(list[i]);
            }
            return m_resultList;
        }
    }
}
