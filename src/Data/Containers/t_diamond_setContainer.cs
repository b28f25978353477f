/*
 * Loads the t_diamond_setBean table and serves its rows by t_id. loadDataFromBin empties the
 * collections, reads the table bytes from ConfigManager.GetData, and decodes rows with LoadData
 * until the stream has nothing left. It keeps a list in file order beside a map for key lookups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_diamond_setContainer : Data.Containers.BaseContainer
    {

        private List<t_diamond_setBean> list = new List<t_diamond_setBean>();
        private Dictionary<int, t_diamond_setBean> map = new Dictionary<int, t_diamond_setBean>();
        public Type BinType = typeof(t_diamond_setBean);
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        /// <summary>
        /// GetBin(3) on a table with ids 1 and 2 logs "id &gt; 3" and returns null instead of
        /// throwing.
        /// </summary>
        public t_diamond_setBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_diamond_setBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            list.Clear();
            map.Clear();

            // The name passed is the bean type name, so the resource read is
            // "t_diamond_setBean.bytes".
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_diamond_setBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_diamond_setBean bean = new t_diamond_setBean();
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
                    typeof(t_diamond_setBean).Name);
                }
                // Reached after the catch as well, so the stream is closed whether or not the rows
                // decoded cleanly.
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_diamond_setBean).Name + ".bytes");
            }
            ResManager.Singleton.ReturnObj(typeof(t_diamond_setBean).Name + ".bytes");
        }
    }

}
