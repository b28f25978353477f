/*
 * Loads every t_accumulaterewardBean record from its config bytes into a list in stream order and
 * a dictionary keyed by t_id. loadDataFromBin must run before GetBin or the collections return
 * data, and each call clears and rebuilds both.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_accumulaterewardContainer : Data.Containers.BaseContainer
    {

        private List<t_accumulaterewardBean> list = new List<t_accumulaterewardBean>();
        private Dictionary<int, t_accumulaterewardBean> map = new Dictionary<int, t_accumulaterewardBean>();
        public Type BinType = typeof(t_accumulaterewardBean);
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        /// <summary>
        /// A missing key logs an error and returns null, so callers must null-check the result.
        /// </summary>
        public t_accumulaterewardBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_accumulaterewardBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            list.Clear();
            map.Clear();

            byte[] data = ConfigManager.Singleton.GetData(typeof(t_accumulaterewardBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    // Records are read back to back until Available() returns 0. For data holding
                    // records with t_id 1 then 2, the list ends as [1, 2] and the map holds keys 1
                    // and 2.
                    while (dis.Available() != 0)
                    {
                        t_accumulaterewardBean bean = new t_accumulaterewardBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // A repeated t_id makes Add throw. The catch logs it and loading stops, so
                        // that bean is in the list but not the map, and later records are skipped.
                        map.Add(bean.t_id, bean);
                    }

                }
                catch (Exception e)
                {
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_accumulaterewardBean).Name);
                }
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_accumulaterewardBean).Name + ".bytes");
            }
            ResManager.Singleton.ReturnObj(typeof(t_accumulaterewardBean).Name + ".bytes");
        }
    }

}
