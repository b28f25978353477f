/*
 * Turns a config string into a target list by chaining selectors. SelectTarget splits the string
 * on ';' into stages and each stage on '+' into a selector id and its arguments, then feeds each
 * stage the list produced by the one before. The manager is a lazily created singleton, and each
 * selector keeps one result list that it clears and returns on every call.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    public class CTargetSelectorManager : IClassCache
    {
        public enum ESelectorType
        {
            FACTION = 1,
            TYPE = 2,
            BLOOD = 3,
            DISTANCE = 4,
            RANGE = 5,
            SINGLE = 6,
        }

        public CTargetSelectorManager()
        {
        }

        /// <summary>
        /// The map is cleared before registering because Dictionary.Add throws on a duplicate key
        /// when a cached instance is constructed again.
        /// </summary>
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_selectorMap.Clear();
            _RegisterSelector();
        }

        public List<CEntity> SelectTarget(CAttacker attacker, string parame, CEntity target)
        {
            List<CEntity> retList = new List<CEntity>();

            if (attacker == null)
            {
                Debuger.Err("SelectTarget中attacker参数为空");
                return retList;
            }
            if (parame == string.Empty)
            {
                Debuger.Err("SelectTarget中parame参数为空");
                return retList;
            }
            string[] parames = parame.Split(';');
            if (parames == null)
            {
                Debuger.Err("SelectTarget中parame参数分解失败");
                return retList;
            }

            // Example: "5+2+1+250;6+1" runs the range selector with ["2","1","250"] (a 2.5 circle
            // around the attacker), then the single selector with ["1"]. An empty id or an
            // unregistered selector stops the chain, and from the second stage on an empty result
            // also stops it.
            for (int i = 0; i < parames.Length; ++i)
            {
                string[] replacedSelector = parames[i].Split('+');

                if (replacedSelector[0] == string.Empty)
                {
                    Debuger.Err("筛选器类型分析失败：", replacedSelector[0]);
                    break;
                }
                int selectorType = int.Parse(replacedSelector[0]);

                CTargetSelector sel;
                m_selectorMap.TryGetValue(selectorType, out sel);
                if (sel != null)
                {
                    List<string> paramelist = new List<string>(replacedSelector);
                    if (paramelist.Count > 0)
                    {
                        paramelist.RemoveAt(0);
                    }

                    // The manager always passes the world origin and +x as the fixed position and
                    // direction, so centre type 3 in the range selector refers to those.
                    retList = sel.SelectTarget(attacker, retList, paramelist, target, Vector3.zero, Vector3.right);
                }
                else
                {
                    Debuger.Err("类型筛选器未注册");
                    break;
                }

                if (i != 0)
                {
                    if (retList == null || retList.Count == 0)
                    {
                        Debuger.Err(string.Format("选择器配置错误,第{0}轮,筛选后列表为空,筛选参数:{1} ", i, parame));
                        break;
                    }
                }
            }
            if (retList == null)
            {
                return new List<CEntity>();
            }

            return retList;
        }

        public static CTargetSelectorManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = CClassCacheManager.New<CTargetSelectorManager>();
            }

            return m_instance;
        }

        private void _RegisterSelector()
        {
            m_selectorMap.Add((int)ESelectorType.FACTION, new CFactionTargetSelector());
            m_selectorMap.Add((int)ESelectorType.BLOOD, new BloodTargetSelector());
            m_selectorMap.Add((int)ESelectorType.DISTANCE, new DistanceTargetSelector());
            m_selectorMap.Add((int)ESelectorType.RANGE, new CRangeTargetSelector());
            m_selectorMap.Add((int)ESelectorType.SINGLE, new CSingleTargetSelector());
            m_selectorMap.Add((int)ESelectorType.TYPE, new CTypeTargetSelector());

        }


        // 成员变量
        private static CTargetSelectorManager m_instance = null;
        /// <summary>
        /// Selector ids map to the ESelectorType values; each selector is a single shared instance.
        /// </summary>
        private Dictionary<int, CTargetSelector> m_selectorMap = new Dictionary<int, CTargetSelector>();
    }

    public abstract class CTargetSelector : IClassCache
    {
        public abstract List<CEntity> SelectTarget(CAttacker attacker, List<CEntity> list, List<string> parame, CEntity target, Vector3 fixPos, Vector3 fixDirection);

        /// <summary>
        /// Reused by every call on the same selector, so the list a caller gets back is overwritten
        /// by the next call.
        /// </summary>
        protected List<CEntity> m_resultList = new List<CEntity>();
    }
}
