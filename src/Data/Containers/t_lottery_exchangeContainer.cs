/*
 * Turns the config bytes for t_lottery_exchangeBean, fetched from ConfigManager by that type name,
 * into rows held in an ordered list and in a dictionary keyed by t_id. loadDataFromBin must run
 * before any lookup: GetBin only consults the dictionary, and it logs and returns null for ids
 * that the load did not produce.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_lottery_exchangeContainer : Data.Containers.BaseContainer
    {

        private List<t_lottery_exchangeBean> list = new List<t_lottery_exchangeBean>();
        private Dictionary<int, t_lottery_exchangeBean> map = new Dictionary<int, t_lottery_exchangeBean>();
        public Type BinType = typeof(t_lottery_exchangeBean);
        /// <summary>
        /// Exposes the container's own list through the base-class signature, so edits made by a
        /// caller are seen by every other reader.
        /// </summary>
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        /// <summary>
        /// Performs two dictionary lookups on a hit and none beyond the check on a miss, which logs
        /// the key and returns null.
        /// </summary>
        public t_lottery_exchangeBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_lottery_exchangeBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            // Clearing makes repeated loads idempotent for unique ids.
            list.Clear();
            map.Clear();

            byte[] data = ConfigManager.Singleton.GetData(typeof(t_lottery_exchangeBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_lottery_exchangeBean bean = new t_lottery_exchangeBean();
                        bean.LoadData(dis);
                        // Each row is added to the list first, then to the dictionary.
                        list.Add(bean);
                        // A repeated key throws after list.Add, so the list ends up one row
                        // longer than the map and later rows are skipped.
                        map.Add(bean.t_id, bean);
                    }

                }
                catch (Exception e)
                {
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_lottery_exchangeBean).Name);
                }
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_lottery_exchangeBean).Name + ".bytes");
            }
            // Runs after either branch, so it is reached both with and without data.
            ResManager.Singleton.ReturnObj(typeof(t_lottery_exchangeBean).Name + ".bytes");
        }
    }

}
