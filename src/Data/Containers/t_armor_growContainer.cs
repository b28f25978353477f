/*
 * Loads t_armor_growBean records from config bytes into a list in stream order and a dictionary
 * keyed by t_armor_level. loadDataFromBin clears both before reading, so it can be called again to
 * reload, and it must have run before GetBin can find anything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_armor_growContainer : Data.Containers.BaseContainer
    {

        private List<t_armor_growBean> list = new List<t_armor_growBean>();
        private Dictionary<int, t_armor_growBean> map = new Dictionary<int, t_armor_growBean>();
        public Type BinType = typeof(t_armor_growBean);
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        /// <summary>
        /// On a miss this logs the key and returns null, so callers need a null check.
        /// </summary>
        public t_armor_growBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_armor_growBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            list.Clear();
            map.Clear();

            byte[] data = ConfigManager.Singleton.GetData(typeof(t_armor_growBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    // Loops until Available() returns 0. A stream of three records yields three
                    // list entries and, when the levels are distinct, three map entries.
                    while (dis.Available() != 0)
                    {
                        t_armor_growBean bean = new t_armor_growBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // A repeated t_armor_level throws from Add. The catch logs it and ends the
                        // load, leaving that bean in the list only.
                        map.Add(bean.t_armor_level, bean);
                    }

                }
                catch (Exception e)
                {
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_armor_growBean).Name);
                }
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_armor_growBean).Name + ".bytes");
            }
            ResManager.Singleton.ReturnObj(typeof(t_armor_growBean).Name + ".bytes");
        }
    }

}
