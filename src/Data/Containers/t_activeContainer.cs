/*
 * Loads all t_activeBean records from config bytes into a list in stream order and a dictionary
 * keyed by t_active_level. Both collections start empty and are filled only by loadDataFromBin,
 * which clears them first, so a second call rebuilds rather than appends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_activeContainer : Data.Containers.BaseContainer
    {

        private List<t_activeBean> list = new List<t_activeBean>();
        private Dictionary<int, t_activeBean> map = new Dictionary<int, t_activeBean>();
        public Type BinType = typeof(t_activeBean);
        /// <summary>
        /// Hands out the live list, not a copy, so a caller that edits it changes what this
        /// container returns later.
        /// </summary>
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        public t_activeBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_activeBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            list.Clear();
            map.Clear();

            byte[] data = ConfigManager.Singleton.GetData(typeof(t_activeBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_activeBean bean = new t_activeBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // Adding a t_active_level that is already present throws. The catch logs
                        // it and ends the load, leaving that bean in the list only.
                        map.Add(bean.t_active_level, bean);
                    }

                }
                catch (Exception e)
                {
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_activeBean).Name);
                }
                // Reached after the catch, so the stream is closed whether loading finished or
                // failed.
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_activeBean).Name + ".bytes");
            }
            ResManager.Singleton.ReturnObj(typeof(t_activeBean).Name + ".bytes");
        }
    }

}
