/*
 * Orders candidates by straight-line distance from the attacker and returns the first N, where N
 * is parsed from the second parameter. Mode 1 sorts with sortByMin, which puts the farthest first,
 * and mode 2 sorts with sortByMax, which puts the nearest first. Distances are held in
 * magnitudeData objects from CClassCacheManager.New, and each entry whose entity is copied into
 * the result is passed to CClassCacheManager.Delete.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
///1,按距离从远到近的N个对象
///2,按距离从近到远的N个对象
/// </summary>
namespace Tower
{
    public class DistanceTargetSelector : CTargetSelector
    {
        public override List<CEntity> SelectTarget(CAttacker attacker, List<CEntity> list, List<string> parame,
            CEntity target, Vector3 fixPos, Vector3 fixDirection)
        {
            m_resultList.Clear();
            if (attacker == null || list.Count == 0 || parame.Count == 0) { return m_resultList; }
                
            // Both valid modes parse parame[1] as the count N. A non-numeric mode or count makes
            // int.Parse throw.
            switch (int.Parse(parame[0]))
            {
                case 1:
                    return _SelectOptimization(attacker, list, true, int.Parse(parame[1]));
                case 2:
                    return _SelectOptimization(attacker, list, false, int.Parse(parame[1]));
                default:
                    Debuger.Err("SelectTarget 参数异常", parame[0]);
                    break;
            }
            return m_resultList;
        }

        private List<CEntity> _SelectOptimization(CAttacker attacker, List<CEntity> list, bool opt, int limit)
        {
            List<magnitudeData> mList = new List<magnitudeData>();
            for (int i = 0, count = list.Count; i < count; i++)
            {
                magnitudeData tempData = CClassCacheManager.New<magnitudeData>();
                tempData.entity = list[i];
                tempData.magnitude = (list[i].GetPosition() - attacker.GetPosition()).magnitude;
                mList.Add(tempData);
            }

            if (opt)
                mList.Sort(magnitudeData.sortByMin);
            else
                mList.Sort(magnitudeData.sortByMax);
            // Stops at limit or at the list size, whichever comes first. Limit 5 with three
            // candidates returns all three, and a limit of 0 or less returns none.
            for (int i = 0; i < limit && i < mList.Count; i++)
            {
                m_resultList.Add(mList[i].entity);
                CClassCacheManager.Delete(mList[i]);
            }

            return m_resultList;
        }

        private class magnitudeData : IClassCache
        {
            public magnitudeData(float _magnitude,CEntity _entity)
            {
                magnitude = _magnitude; entity = _entity;
            }

            public magnitudeData()
            {
                magnitude = 0; entity = null;
            }

            /// <summary>
            /// Clears both fields on release, so a pooled instance does not keep a reference to an
            /// entity.
            /// </summary>
            public override void FakeDtr()
            {
                base.FakeDtr();
                magnitude = 0; entity = null;
            }

            public float magnitude;
            public CEntity entity;

            /// <summary>
            /// Compares b to a, giving descending distance. For distances 3, 10 and 7, the order is
            /// 10, 7, 3.
            /// </summary>
            public static int sortByMin(magnitudeData a, magnitudeData b)
            {
                return b.magnitude.CompareTo(a.magnitude);
            }

            /// <summary>
            /// Compares a to b, giving ascending distance. For distances 3, 10 and 7, the order is
            /// 3, 7, 10.
            /// </summary>
            public static int sortByMax(magnitudeData a, magnitudeData b)
            {
                return a.magnitude.CompareTo(b.magnitude);
            }
        }
    }
}
