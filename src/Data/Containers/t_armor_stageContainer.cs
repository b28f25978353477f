/*
 * Loads t_armor_stageBean records from config bytes into a list in stream order and a dictionary
 * keyed by t_stage. GetBin and getMap depend on loadDataFromBin having run, and each call to it
 * discards the previous contents.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_armor_stageContainer : Data.Containers.BaseContainer
    {

        private List<t_armor_stageBean> list = new List<t_armor_stageBean>();
        private Dictionary<int, t_armor_stageBean> map = new Dictionary<int, t_armor_stageBean>();
        public Type BinType = typeof(t_armor_stageBean);
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        /// <summary>
        /// Returns the bean for a t_stage value, or logs an error and returns null if none was
        /// loaded.
        /// </summary>
        public t_armor_stageBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_armor_stageBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            list.Clear();
            map.Clear();

            byte[] data = ConfigManager.Singleton.GetData(typeof(t_armor_stageBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    // Beans are read one at a time. Any exception, from a read or from a duplicate
                    // t_stage, ends the loop and is logged, and whatever was added before it is
                    // kept.
                    while (dis.Available() != 0)
                    {
                        t_armor_stageBean bean = new t_armor_stageBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        map.Add(bean.t_stage, bean);
                    }

                }
                catch (Exception e)
                {
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_armor_stageBean).Name);
                }
                // Closing here, outside the try, covers both the normal path and the
                // logged-failure path.
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_armor_stageBean).Name + ".bytes");
            }
            ResManager.Singleton.ReturnObj(typeof(t_armor_stageBean).Name + ".bytes");
        }
    }

}
