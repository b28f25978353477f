/*
 * Pools objects by concrete type and routes events by id. CClassCacheManager.New hands out an idle
 * pooled instance or builds one, calling FakeCtr either way. Deletion calls FakeDtr and returns
 * the object to its type's pool. Param objects instead wait in a list that a timer drains, and
 * config rows can switch pooling off per category. CEventDispatcher stores listeners per event id
 * as pooled CEventInfo records. While callbacks run, it queues adds, removes and nested
 * dispatches, then applies them once the callbacks finish.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using Tower;

namespace Tower
{
    #region 工具类

    /// <summary>
    /// Go和Entity实现的IClassCache
    /// </summary>
    public abstract class IClassCache
    {
        /// <summary>
        /// Constructor and destructor hooks for pooled objects. New calls FakeCtr on fresh and
        /// reused instances alike, and deletion calls FakeDtr, so subclasses reset their state here
        /// rather than in real constructors.
        /// </summary>
        public virtual void FakeCtr(IParam param) { }
        public virtual void FakeDtr() { }
    }

    /// <summary>
    /// 参数类接口
    /// </summary>
    public abstract class IParam : IClassCache
    {

    }

    /// <summary>
    /// 一个参数类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class OneParam<T> : IParam
    {
        public T value;
    }

    /// <summary>
    /// 两个参数类
    /// </summary>
    public class TwoParam<T1, T2> : IParam
    {
        public T1 value1;
        public T2 value2;
    }

    /// <summary>
    /// 三个参数类
    /// </summary>
    public class ThreeParam<T1, T2, T3> : IParam
    {
        public T1 value1;
        public T2 value2;
        public T3 value3;
    }

    /// <summary>
    /// 四个参数类
    /// </summary>
    public class FourParam<T1, T2, T3, T4> : IParam
    {
        public T1 value1;
        public T2 value2;
        public T3 value3;
        public T4 value4;
    }

    /// <summary>
    /// 五个参数类
    /// </summary>
    public class FiveParam<T1, T2, T3, T4, T5> : IParam
    {
        public T1 value1;
        public T2 value2;
        public T3 value3;
        public T4 value4;
        public T5 value5;
    }
    #endregion

    #region 类缓存管理
    /// <summary>
    /// 类缓存管理器
    /// </summary>
    public static class CClassCacheManager
    {
        /// <summary>
        /// One pool per exact runtime type. Each inner dictionary works as a set of idle instances
        /// whose values are always true, so pooling the same object twice keeps one entry.
        /// </summary>
        private static Dictionary<Type, Dictionary<IClassCache, bool>> m_cacheMap = new Dictionary<Type, Dictionary<IClassCache, bool>>();

        /// <summary>
        /// Looks up the pool by typeof(T), which only matches objects whose GetType() was exactly T
        /// when pooled. With an empty or absent pool it constructs a new T.
        /// </summary>
        public static T New<T>(IParam param = null) where T : IClassCache, new()
        {
            Type type = typeof(T);
            Dictionary<IClassCache, bool> oDicList = null;
            if (m_cacheMap.TryGetValue(type, out oDicList) && oDicList != null && oDicList.Count > 0)
            {
                var enumerator = oDicList.GetEnumerator();
                // The Count > 0 check guarantees MoveNext finds an element, so its result is not
                // tested.
                enumerator.MoveNext();
                T oJustOne = (T)enumerator.Current.Key;
                enumerator.Dispose();
                // The instance is removed from the pool before reuse so it cannot be handed out
                // twice.
                oDicList.Remove(oJustOne);
                oJustOne.FakeCtr(param);
                return oJustOne;
            }
            T oRet = new T();
            oRet.FakeCtr(param);
            return oRet;
        }
        
        //所有的对象是否可以池化，方便调试
        private static bool doInited = false;
        /// <summary>
        /// Each category defaults to pooled. initDo turns one off when its global config row (-100
        /// param, -101 entity, -102 go, -103 other) exists and its t_int_param is not 1.
        /// </summary>
        private static bool doParam = true;
        private static bool doEntity = true;
        private static bool doGo = true;
        private static bool doOther = true;
        /// <summary>
        /// Runs its body only once, on the first Delete or RealDelete. When param pooling stays on,
        /// it also registers the repeating timer that drains patchList.
        /// </summary>
        private static void initDo()
        {
            if (!doInited)
            {
                //处理是否真实删除
                doInited = true;
                Data.Beans.t_globalBean _bean = ConfigBean.getBean<Data.Beans.t_globalBean, int>(-100);
                if (_bean != null) doParam = _bean.t_int_param == 1;
                _bean = ConfigBean.getBean<Data.Beans.t_globalBean, int>(-101);
                if (_bean != null) doEntity = _bean.t_int_param == 1;
                _bean = ConfigBean.getBean<Data.Beans.t_globalBean, int>(-102);
                if (_bean != null) doGo = _bean.t_int_param == 1;
                _bean = ConfigBean.getBean<Data.Beans.t_globalBean, int>(-103);
                if (_bean != null) doOther = _bean.t_int_param == 1;

                if (doParam)
                {
                    //每秒运行一次
                    CTimerManager.GetInstance().AddTimer(1f, 1f, -1, null, ip =>
                    {
                        // _max is read once before the loop, then every queued param goes through
                        // RealDelete, gets FakeDtr and is pooled before the list is emptied.
                        int _i = 0;
                        int _max = patchList.Count;
                        for (; _i < _max; ++_i)
                        {
                            IClassCache _patchObj = patchList[_i];
                            RealDelete(ref _patchObj);
                        }
                        patchList.Clear();
                    }, null);
                }

            }
        }

        /// <summary>
        /// Params queued by Delete. FakeDtr is not called on them until the timer drains this list.
        /// </summary>
        private static List<IClassCache> patchList = new List<IClassCache>();
        /// <summary>
        /// Clears the caller's reference. Param objects are only queued here while param pooling is
        /// on, so their FakeDtr and pooling wait until the next timer tick.
        /// </summary>
        public static void Delete<T>(ref T obj) where T : IClassCache
        {
            if (obj == null)
            {
                Debuger.Err("CClassCacheManager Delete的对象为空");
                return;
            }

            // Must run before the branch so doParam reflects the config.
            initDo();
            //参数对象在池化开启时交给定时器统一回收，其他对象立即回收
            if (!(obj is IParam) || !doParam)
            {
                RealDelete<T>(ref obj);
            }
            else
            {
                patchList.Add(obj);
            }
            obj = null;
        }

        /// <summary>
        /// When the object's category has pooling off, it only calls FakeDtr and drops the object.
        /// Otherwise it adds the object to the pool for its exact runtime type and then calls
        /// FakeDtr. Categories are tested in order: IParam, CEntity, CGo, then everything else
        /// under doOther.
        /// </summary>
        private static void RealDelete<T>(ref T obj) where T : IClassCache
        {
            if (obj == null)
            {
                Debuger.Err("CClassCacheManager Delete的对象为空");
                return;
            }

            initDo();
            if (obj is IParam)
            {
                if (!doParam)
                {
                    obj.FakeDtr();
                    return;
                }
            }
            else if (obj is CEntity)
            {
                if (!doEntity)
                {
                    obj.FakeDtr();
                    return;
                }
            }
            else if (obj is CGo)
            {
                if (!doGo)
                {
                    obj.FakeDtr();
                    return;
                }
            }
            else if (!doOther)
            {
                obj.FakeDtr();
                return;
            }

            Type type = obj.GetType();
            if (!m_cacheMap.ContainsKey(type))
                m_cacheMap.Add(type, new Dictionary<IClassCache, bool>());

            m_cacheMap[type][obj] = true;
            obj.FakeDtr();
            obj = null;
        }

        [Obsolete("请改用CClassCacheManager.Delete<T>(ref t)")]
        public static void Delete(IClassCache obj)
        {
            if (obj == null)
            {
                Debuger.Err("CClassCacheManager Delete的对象为空");
                return;
            }

            if (obj is CEntity || obj is CViewEffect)
            {
                Type type = obj.GetType();
                if (!m_cacheMap.ContainsKey(type))
                    m_cacheMap.Add(type, new Dictionary<IClassCache, bool>());

                m_cacheMap[type][obj] = true;
            }
            obj.FakeDtr();
        }
    }
    #endregion

    #region 事件分发器
    public class CEventDispatcher : IClassCache
    {
        private class CEventInfo : IClassCache
        {
            /// <summary>
            /// 对象
            /// </summary>
            public object m_evtObj;

            /// <summary>
            /// 回调函数
            /// </summary>
            public Action<IParam> m_evtCallback;
        }

        /// <summary>
        /// True while DispatchEvent runs callbacks. Adds, removes and dispatches made during that
        /// time go to m_addMap, m_removeMap and m_disList rather than changing the list being
        /// iterated.
        /// </summary>
        private bool disFlag = false;
        private Dictionary<EEventID, List<CEventInfo>> m_evtMap = new Dictionary<EEventID, List<CEventInfo>>(new EventIdTypeCompare()); //事件映射表
        private Dictionary<EEventID, List<CEventInfo>> m_addMap = new Dictionary<EEventID, List<CEventInfo>>(new EventIdTypeCompare()); //order添加事件映射表
        private Dictionary<EEventID, List<CEventInfo>> m_removeMap = new Dictionary<EEventID, List<CEventInfo>>(new EventIdTypeCompare()); //order移除事件映射表
        /// <summary>
        /// Dispatches requested from inside a callback, run one by one after the current dispatch
        /// ends.
        /// </summary>
        private List<CEvtDisInfo> m_disList = new List<CEvtDisInfo>();
        public CEventDispatcher()
        {
        }

        /// <summary>
        /// 添加事件
        /// </summary>
        /// <param name="id">事件id</param>
        /// <param name="call">反馈函数</param>
        /// <param name="obj">反馈对象</param>
        [NoToLuaAttribute]
        public void AddEventListener(EEventID id, Action<IParam> call, object obj)
        {
            if (m_evtMap == null)
            {
                Debuger.Err("m_evtMap 不存在");
                return;
            }
            //没有此事件，添加
            if (!(m_evtMap.ContainsKey(id)))
                m_evtMap.Add(id, new List<CEventInfo>());

            // Queued adds skip the duplicate check here; it runs when DispatchEvent replays them
            // through this method with disFlag false.
            if (disFlag)
            {
                CEventInfo evt = CClassCacheManager.New<CEventInfo>();
                evt.m_evtCallback = call;
                evt.m_evtObj = obj;

                if (!m_addMap.ContainsKey(id))
                    m_addMap.Add(id, new List<CEventInfo>());

                m_addMap[id].Add(evt);
                return;
            }

            //添加两次相同事件
            for (int i = 0, len = m_evtMap[id].Count; i < len; i++)
            {
                CEventInfo eventInfo = m_evtMap[id][i];
                if (eventInfo.m_evtObj == obj && eventInfo.m_evtCallback == call)
                {
                    Debuger.Wrn("事件重复添加", id);
                    return;
                }
            }

            //添加此事件中的委托
            CEventInfo evtInfo = CClassCacheManager.New<CEventInfo>();
            evtInfo.m_evtCallback = call;
            evtInfo.m_evtObj = obj;
            m_evtMap[id].Add(evtInfo);
        }

        /// <summary>
        /// Forwards to the non-generic overload; T only constrains the call site.
        /// </summary>
        [NoToLuaAttribute]
        public void AddEventListener<T>(EEventID id, Action<IParam> call, object obj) where T : IParam
        {
            AddEventListener(id, call, obj);
        }

        public void RemoveEventListener<T>(EEventID id, Action<IParam> call, object obj) where T : IParam
        {
            RemoveEventListener(id, call, obj);
        }

        /// <summary>
        /// 移除事件
        /// </summary>
        /// <param name="param"></param>
        public void RemoveEventListener(EEventID id, Action<IParam> param, object obj)
        {
            //此事件是否已经注册
            if (m_evtMap.ContainsKey(id))
            {
                // During a dispatch, only a removal record is queued. The listener stays in
                // m_evtMap and keeps receiving the current dispatch.
                if (disFlag)
                {
                    CEventInfo evt = CClassCacheManager.New<CEventInfo>();
                    evt.m_evtCallback = param;
                    evt.m_evtObj = obj;

                    if (!m_removeMap.ContainsKey(id))
                        m_removeMap.Add(id, new List<CEventInfo>());

                    m_removeMap[id].Add(evt);
                    return;
                }

                var eventList = m_evtMap[id];
                int len = eventList.Count;
                // Searches from the end and removes at most one matching entry per call, then
                // returns.
                for (int i = len - 1; i >= 0; i--)
                {
                    var info = eventList[i];
                    if (info != null && info.m_evtCallback == param && info.m_evtObj == obj)
                    {
                        //先缓存，再删除；不然缓存不成功，会创建新的对象
                        CClassCacheManager.Delete(ref info);
                        eventList.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 移除对象上的所有事件
        /// </summary>
        /// <param name="callObj">对象</param>
        public void RemoveEventListenerOfObj(object callObj)
        {
            if (callObj == null)
            {
                Debuger.Wrn("移除事件的对象为空");
                return;
            }

            //遍历事件集合
            foreach (EEventID id in m_evtMap.Keys)
            {
                // Only the per-id lists change inside the loop, never the dictionary itself, so
                // enumerating Keys stays valid.
                List<CEventInfo> _evts = m_evtMap[id];
                int len = _evts.Count;
                for (int i = len - 1; i >= 0; i--)
                {
                    var info = _evts[i];
                    if (info != null && info.m_evtObj == callObj)
                    {
                        // During a dispatch, each match is queued for removal by callback and
                        // object instead of being removed now.
                        if (disFlag)
                        {
                            CEventInfo evt = CClassCacheManager.New<CEventInfo>();
                            evt.m_evtCallback = info.m_evtCallback;
                            evt.m_evtObj = callObj;

                            if (!m_removeMap.ContainsKey(id))
                                m_removeMap.Add(id, new List<CEventInfo>());

                            m_removeMap[id].Add(evt);
                        }
                        else
                        {
                            //先缓存，再删除；不然缓存不成功，会创建新的对象
                            CClassCacheManager.Delete(ref info);
                            _evts.RemoveAt(i);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 将事件分发
        /// </summary>
        /// <param name="param"></param>
        public void DispatchEvent(EEventID id, IParam param = null)
        {
            // A dispatch started from inside a callback is queued and runs after the current one
            // finishes, not nested within it.
            if (disFlag)
            {
                CEvtDisInfo disInfo = CClassCacheManager.New<CEvtDisInfo>();
                disInfo.evtId = id;
                disInfo.param = param;
                m_disList.Add(disInfo);
                return;
            }

            disFlag = true;
            //获取此事件的委托
            List<CEventInfo> evtCB = null;
            if (m_evtMap.TryGetValue(id, out evtCB) && evtCB != null)
            {
                // len is read once; additions during dispatch are queued, so the list does not
                // grow while it is walked.
                int len = evtCB.Count;
                //执行此函数
                for (int i = 0; i < len; i++)
                {
                    // An exception in one callback is logged, and the remaining callbacks still
                    // run.
                    try
                    {
                        evtCB[i].m_evtCallback(param);
                    }
                    catch (Exception e)
                    {
                        Debuger.Err(e.Message, e.StackTrace);
                    }
                }
            }
            // Cleared before replaying the queues so that RemoveEventListener and AddEventListener
            // act directly instead of queuing again.
            disFlag = false;

            //移除在dispatch时需要移除的
            var enu = m_removeMap.GetEnumerator();
            List<CEventInfo> removeList = null;
            while (enu.MoveNext())
            {
                removeList = enu.Current.Value;
                for (int i = 0; i < removeList.Count; i++)
                {
                    CEventInfo evt = removeList[i];
                    this.RemoveEventListener(enu.Current.Key, evt.m_evtCallback, evt.m_evtObj);
                    //回collection
                    CClassCacheManager.Delete(ref evt);
                }
                // Lists are emptied but their keys stay, so the next dispatch reuses them.
                removeList.Clear();
            }
            enu.Dispose();

            //添加dispath中需要添加的
            enu = m_addMap.GetEnumerator();
            while (enu.MoveNext())
            {
                removeList = enu.Current.Value;
                for (int i = 0; i < removeList.Count; i++)
                {
                    CEventInfo evt = removeList[i];
                    AddEventListener(enu.Current.Key, evt.m_evtCallback, evt.m_evtObj);
                    //回collection
                    CClassCacheManager.Delete(ref evt);
                }
                removeList.Clear();
            }
            enu.Dispose();


            //有转发的情况
            if (m_disList.Count > 0)
            {
                CEvtDisInfo evtDisInfo = m_disList[0];
                m_disList.RemoveAt(0);
                DispatchEvent(evtDisInfo.evtId, evtDisInfo.param);
                CClassCacheManager.Delete(ref evtDisInfo);
            }
        }

        /// <summary>
        /// Pooled record of a dispatch requested while another one was running.
        /// </summary>
        private class CEvtDisInfo : IClassCache
        {
            public EEventID evtId;
            public IParam param;
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // Pools every listener record and empties each list, keeping the keys. Pending entries
            // in m_addMap, m_removeMap and m_disList are left as they are.
            var _enum = m_evtMap.Keys.GetEnumerator();
            while (_enum.MoveNext())
            {
                List<CEventInfo> list = m_evtMap[_enum.Current];
                int len = list.Count;
                for (int i = 0; i < len; i++)
                {
                    var info = m_evtMap[_enum.Current][i];
                    CClassCacheManager.Delete(ref info);
                }
                list.Clear();
            }
            _enum.Dispose();
        }
        
        /// <summary>
        /// 添加事件
        /// </summary>
        /// <param name="id">事件id</param>
        /// <param name="func">反馈函数</param>
        /// <param name="callObj">反馈对象</param>
        public void AddLuaEventListener(EEventID id, LuaFunction func, object callObj)
        {
            // Each call builds a new closure, so neither the duplicate check nor
            // RemoveEventListener can match it to another wrapper. Such listeners are removed by
            // callObj through RemoveEventListenerOfObj.
            AddEventListener(id, s => uLuaTools.NoGCVoidLuaFuncCall(func, callObj, s), callObj);
        }
    }

    /// <summary>
    /// Compares event ids directly and hashes them by their integer value; all three listener maps
    /// use it.
    /// </summary>
    public class EventIdTypeCompare : IEqualityComparer<EEventID>
    {

        public bool Equals(EEventID x, EEventID y)
        {
            return x == y;
        }

        public int GetHashCode(EEventID obj)
        {
            return (int)obj;
        }
    }
    #endregion
}
