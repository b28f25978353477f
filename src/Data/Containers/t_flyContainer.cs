/*
 * Builds an in-memory copy of the t_flyBean config table. loadDataFromBin clears both collections,
 * asks ConfigManager for the bytes, and reads beans one at a time from a DataInputStream until
 * Available reports zero. Each bean is stored in list in read order and in map under its t_id.
 * GetBin, getList and getMap see only the result of the last completed load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_flyContainer : Data.Containers.BaseContainer
    {

        private List<t_flyBean> list = new List<t_flyBean>();
        private Dictionary<int, t_flyBean> map = new Dictionary<int, t_flyBean>();
        public Type BinType = typeof(t_flyBean);
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        /// <summary>
        /// ContainsKey is checked before the indexer, so a missing id is logged and gives null
        /// instead of a KeyNotFoundException.
        /// </summary>
        public t_flyBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_flyBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            // Emptying both collections up front keeps them in step; when no data is found they
            // simply stay empty.
            list.Clear();
            map.Clear();

            byte[] data = ConfigManager.Singleton.GetData(typeof(t_flyBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_flyBean bean = new t_flyBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // A repeated key throws after list.Add, so the list ends up one row
                        // longer than the map and later rows are skipped.
                        map.Add(bean.t_id, bean);
                    }

                }
                catch (Exception e)
                {
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_flyBean).Name);
                }
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_flyBean).Name + ".bytes");
            }
            // Called on both branches, after the stream is closed or the missing data is logged.
            ResManager.Singleton.ReturnObj(typeof(t_flyBean).Name + ".bytes");
        }
    }

}
