/*
 * Loads t_armor_partsBean records from config bytes into a list in stream order and a dictionary
 * keyed by t_id. Within this class both collections are filled only by loadDataFromBin, which
 * empties them first, and getList and getMap expose them directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_armor_partsContainer : Data.Containers.BaseContainer
    {

        private List<t_armor_partsBean> list = new List<t_armor_partsBean>();
        private Dictionary<int, t_armor_partsBean> map = new Dictionary<int, t_armor_partsBean>();
        public Type BinType = typeof(t_armor_partsBean);
        /// <summary>
        /// The list is returned as is, so its order is the order in which records appear in the
        /// bytes.
        /// </summary>
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        public t_armor_partsBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_armor_partsBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            // Clearing first stops a reload from stacking old and new records, and from throwing
            // on keys left over from the previous load.
            list.Clear();
            map.Clear();

            byte[] data = ConfigManager.Singleton.GetData(typeof(t_armor_partsBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_armor_partsBean bean = new t_armor_partsBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // A t_id seen earlier in the stream throws here. The catch logs it and
                        // stops, so later records are not loaded.
                        map.Add(bean.t_id, bean);
                    }

                }
                catch (Exception e)
                {
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_armor_partsBean).Name);
                }
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_armor_partsBean).Name + ".bytes");
            }
            ResManager.Singleton.ReturnObj(typeof(t_armor_partsBean).Name + ".bytes");
        }
    }

}
