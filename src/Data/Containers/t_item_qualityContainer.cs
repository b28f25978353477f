/*
 * Reads the t_item_qualityBean config table into memory for lookup. loadDataFromBin empties list
 * and map, asks ConfigManager for the bytes, and reads beans from a DataInputStream until
 * Available reports zero. Each bean reads its own row through LoadData and is stored in list, in
 * file order, and in map under t_id. GetBin serves single rows from map and logs any id it cannot
 * find.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_item_qualityContainer : Data.Containers.BaseContainer
    {

        private List<t_item_qualityBean> list = new List<t_item_qualityBean>();
        private Dictionary<int, t_item_qualityBean> map = new Dictionary<int, t_item_qualityBean>();
        public Type BinType = typeof(t_item_qualityBean);
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        /// <summary>
        /// Only map is searched; a key that is not present is logged and gives null.
        /// </summary>
        public t_item_qualityBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_item_qualityBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            list.Clear();
            map.Clear();

            byte[] data = ConfigManager.Singleton.GetData(typeof(t_item_qualityBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    // Each pass reads exactly the bytes LoadData takes; a thrown exception ends
                    // the loop and keeps the rows already added.
                    while (dis.Available() != 0)
                    {
                        t_item_qualityBean bean = new t_item_qualityBean();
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
                    typeof(t_item_qualityBean).Name);
                }
                // Placed after the try/catch so that the stream is closed even when reading fails.
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_item_qualityBean).Name + ".bytes");
            }
            ResManager.Singleton.ReturnObj(typeof(t_item_qualityBean).Name + ".bytes");
        }
    }

}
