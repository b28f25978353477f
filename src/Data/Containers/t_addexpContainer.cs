/*
 * Loads t_addexpBean records from config bytes into a list in stream order and a dictionary keyed
 * by t_world_level. Lookups see data only after loadDataFromBin has run, and calling it again
 * clears and rebuilds both collections.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_addexpContainer : Data.Containers.BaseContainer
    {

        private List<t_addexpBean> list = new List<t_addexpBean>();
        private Dictionary<int, t_addexpBean> map = new Dictionary<int, t_addexpBean>();
        public Type BinType = typeof(t_addexpBean);
        public override System.Collections.IList getList()
        {
            return list;
        }
        /// <summary>
        /// Returns the live dictionary, so changes a caller makes alter later GetBin results.
        /// </summary>
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        /// <summary>
        /// Unknown keys log an error and return null.
        /// </summary>
        public t_addexpBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_addexpBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            list.Clear();
            map.Clear();

            byte[] data = ConfigManager.Singleton.GetData(typeof(t_addexpBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_addexpBean bean = new t_addexpBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // Each t_world_level must be unique, because a repeat throws, is logged by
                        // the catch, and stops the load. For keys 1, 2, 2, 3, the map holds 1 and
                        // 2, the list holds three beans, and the record with key 3 is skipped.
                        map.Add(bean.t_world_level, bean);
                    }

                }
                catch (Exception e)
                {
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_addexpBean).Name);
                }
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_addexpBean).Name + ".bytes");
            }
            ResManager.Singleton.ReturnObj(typeof(t_addexpBean).Name + ".bytes");
        }
    }

}
