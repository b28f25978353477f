/*
 * Builds the t_player_filterBean lookup table from the config bytes that ConfigManager returns for
 * that type name. Rows are decoded back to back until the stream has nothing available, then
 * stored in a list in file order and in a dictionary keyed by t_id. GetBin and the two accessors
 * read only what the most recent loadDataFromBin left behind.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_player_filterContainer : Data.Containers.BaseContainer
    {

        private List<t_player_filterBean> list = new List<t_player_filterBean>();
        /// <summary>
        /// Indexed by t_id; GetBin reads only this dictionary.
        /// </summary>
        private Dictionary<int, t_player_filterBean> map = new Dictionary<int, t_player_filterBean>();
        public Type BinType = typeof(t_player_filterBean);
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        /// <summary>
        /// Returns null and logs the id when it is absent; for example, GetBin(100) with ids 1 to 3
        /// loaded logs "id &gt; 100".
        /// </summary>
        public t_player_filterBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_player_filterBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            // Cleared together so that a reload starts from empty collections.
            list.Clear();
            map.Clear();

            byte[] data = ConfigManager.Singleton.GetData(typeof(t_player_filterBean).Name);
            // When the lookup yields null, nothing is decoded and only the missing-file error is
            // logged.
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_player_filterBean bean = new t_player_filterBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // A repeated key throws after list.Add, so the list ends up one row
                        // longer than the map and later rows are skipped.
                        map.Add(bean.t_id, bean);
                    }

                }
                catch (Exception e)
                {
                    // The catch keeps rows already added and logs the exception text with the type
                    // name.
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_player_filterBean).Name);
                }
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_player_filterBean).Name + ".bytes");
            }
            ResManager.Singleton.ReturnObj(typeof(t_player_filterBean).Name + ".bytes");
        }
    }

}
