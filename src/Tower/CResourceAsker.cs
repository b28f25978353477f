/*
 * Serves as a base for objects that borrow resources from the Resource singleton, keeping a
 * per-object count of each name taken through the synchronous getters. Names are lower-cased
 * before counting. _ReturnRes gives back one reference and decrements the count, and FakeDtr
 * returns every reference still counted so that a recycled object keeps nothing borrowed.
 * Asynchronous requests made through _AskRes are not counted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 资源操作对象.
/// </summary>
namespace Tower
{
    public class CResourceAsker : IClassCache
    {
        /// <summary>
        /// Maps each lower-cased resource name to the number of references taken; an entry is
        /// removed when its count reaches zero.
        /// </summary>
        Dictionary<string, int> m_resTable = new Dictionary<string, int>();
        //构造
        public CResourceAsker()
        {
        }

        public override void FakeCtr(IParam datas)
        {
            base.FakeCtr(datas);
            m_resTable.Clear();
        }

        public override void FakeDtr()
        {
            base.FakeDtr();
            //把自己申请的不要的资源退掉.
            _ReturnAllRes();
        }
        //请求资源
        protected void _AskRes(string resName, Action<string> callback, Resource.ResourceChecker checkFunc = null, IParam checkArg = null)
        {
            Resource.Singleton.Request(resName, callback, checkFunc, checkArg);
        }
        protected void _RecycleObj(UnityEngine.Object obj)
        {
            Resource.Singleton.RecycleObj(obj);
        }
        //归还资源
        protected void _ReturnRes(string res, object checkObj = null)
        {
            if (string.IsNullOrEmpty(res))
            {
                Debuger.Err("ResourceAsker._ReturnRes 归回的资源为空");
                return;
            }
            // Lower-casing matches the keys stored by _GetObj and _LoadObjSync, so "Hero" returns
            // a reference taken as "hero"; names that were never counted are ignored without
            // calling ReturnObj.
            res = res.ToLower();
            if (m_resTable.ContainsKey(res))
            {
                Resource.Singleton.ReturnObj(res);
                m_resTable[res]--;
                if (m_resTable[res] <= 0)
                {
                    m_resTable.Remove(res);
                }
            }

        }
        //释放列表资源.
        protected void _GCObj(string res)
        {
            Resource.Singleton.GCObj(res);
        }

        //归还自己的所有资源.
        protected void _ReturnAllRes()
        {
            // Returns each name as many times as it was counted, so a count of 3 calls ReturnObj
            // three times, and then empties the table.
            int k = 0;
            var it = m_resTable.GetEnumerator();
            while (it.MoveNext())
            {
                k = it.Current.Value;
                while (k > 0)
                {
                    k--;
                    Resource.Singleton.ReturnObj(it.Current.Key);
                }
            }
            it.Dispose();
            m_resTable.Clear();
        }

        //同步获取资源的内容
        protected object _GetObj(string resName, string realName = null, Type rType = null)
        {
            // The count is raised before the lookup, so it goes up even if the resource manager
            // returns null.
            resName = resName.ToLower();
            if (m_resTable.ContainsKey(resName))
            {
                m_resTable[resName]++;
            }
            else
            {
                m_resTable.Add(resName, 1);
            }
            return Resource.Singleton.GetLoadedObj(resName, realName, rType);
        }
        //同步载入资源
        protected object _LoadObjSync(string resName, string realName = null, Type rType = null)
        {
            resName = resName.ToLower();
            if (m_resTable.ContainsKey(resName))
            {
                m_resTable[resName]++;
            }
            else
            {
                m_resTable.Add(resName, 1);
            }
            return Resource.Singleton.LoadObjSync(resName, realName, rType);
        }
    }
}
