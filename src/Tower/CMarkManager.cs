/*
 * Counts how many times each mark has been applied to one entity, and tells that entity's event
 * dispatcher about every add and every successful remove. The entity comes from the init parameter
 * in FakeCtr, so AddMark and RemoveMark need FakeCtr to have received an entity-init parameter
 * first. The dictionary uses a comparer that compares marks directly and hashes them by their
 * integer value.
 */
using System.Collections.Generic;
/// <summary>
/// 标记类.
/// </summary>
namespace Tower
{
    //构造比较函数.
    public class MakrTypeCompare : IEqualityComparer<EMark>
    {
        public bool Equals(EMark x, EMark y)
        {
            return x == y;
        }
        public int GetHashCode(EMark obj)
        {
            return (int)obj;
        }
    }
    public class CMarkManager : IClassCache
    {
        CEntity m_entity;
        /// <summary>
        /// Maps each mark to its current count; a key may stay at zero after removals, which
        /// GetMark and IsNoMark treat like an absent key.
        /// </summary>
        Dictionary<EMark, int> m_marks = new Dictionary<EMark, int>(new MakrTypeCompare());
        public CMarkManager() 
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            StaticParam.CEntityInitParam temp = param as StaticParam.CEntityInitParam;
            if (temp != null)
            {
                m_entity = temp.m_entity;
            }
            else
            {
                Debuger.Err("CMarkManager 缓存构造参数异常, ", param.GetType().FullName);
            }
        }
        
        //标记.
        public void AddMark(EMark mark)
        {
            if (m_marks.ContainsKey(mark))
            {
                m_marks[mark] = m_marks[mark] + 1;//添加标记为mark的个数.
            }
            else
            {
                m_marks.Add(mark, 1);
            }
            // The event parameter is a shared static object, so its fields are overwritten before
            // each dispatch.
            StaticParam.AddRemoveMarkEventParam.m_entity = m_entity;
            StaticParam.AddRemoveMarkEventParam.m_mark = mark;
            m_entity.GetEventDispatcher().DispatchEvent(EEventID.AddMark_Event,StaticParam.AddRemoveMarkEventParam);
        }
        //查看标记
        public int GetMark(EMark mark)
        {
            if (m_marks.ContainsKey(mark))
            {
                return m_marks[mark];
            }
            return 0;
        }
        //是否没有标记mark
        public bool IsNoMark(EMark mark)
        {
            if (!m_marks.ContainsKey(mark))
            {
                return true;
            }
            return m_marks[mark] <= 0;
        }
        //移除标记
        public void RemoveMark(EMark mark)
        {
            // A count is decremented only when it is positive, so counts never go below zero;
            // otherwise the error is logged and no event is sent.
            if (m_marks.ContainsKey(mark) && m_marks[mark] > 0)
            {
                m_marks[mark] = m_marks[mark] - 1;
                StaticParam.AddRemoveMarkEventParam.m_entity = m_entity;
                StaticParam.AddRemoveMarkEventParam.m_mark = mark;
                m_entity.GetEventDispatcher().DispatchEvent(EEventID.RemoveMark_Event, StaticParam.AddRemoveMarkEventParam);
            }
            else
            {
                Debuger.Err("移除的标记错误", mark);
            }
        }
        //清空
        public void Clear()
        {
            if (m_marks != null)
            {
                m_marks.Clear();
            }
        }
    }
}
