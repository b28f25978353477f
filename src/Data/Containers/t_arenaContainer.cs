/*
 * Loads t_arenaBean records from config bytes into a list in stream order and a dictionary keyed
 * by t_id. It serves them through getList, getMap and GetBin, and each loadDataFromBin call clears
 * both collections and reads the table afresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_arenaContainer : Data.Containers.BaseContainer
    {

        private List<t_arenaBean> list = new List<t_arenaBean>();
        private Dictionary<int, t_arenaBean> map = new Dictionary<int, t_arenaBean>();
        public Type BinType = typeof(t_arenaBean);
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        /// <summary>
        /// A missing t_id logs an error and returns null; nothing is thrown.
        /// </summary>
        public t_arenaBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_arenaBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            list.Clear();
            map.Clear();

            // The bytes are looked up by the bean's type name. When none come back, the error is
            // logged and both collections stay empty.
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_arenaBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_arenaBean bean = new t_arenaBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        map.Add(bean.t_id, bean);
                    }

                }
                catch (Exception e)
                {
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_arenaBean).Name);
                }
                // The stream is closed after a caught failure as well as after a full read.
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_arenaBean).Name + ".bytes");
            }
            // Called on both paths, whether or not data was found.
            ResManager.Singleton.ReturnObj(typeof(t_arenaBean).Name + ".bytes");
        }
    }

}
