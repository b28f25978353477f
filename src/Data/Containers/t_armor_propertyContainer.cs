/*
 * Loads t_armor_propertyBean records from config bytes into a list in stream order and a
 * dictionary keyed by t_armor_part, so each t_armor_part value maps to one record. loadDataFromBin
 * must run first, and each call clears and refills both collections.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_armor_propertyContainer : Data.Containers.BaseContainer
    {

        private List<t_armor_propertyBean> list = new List<t_armor_propertyBean>();
        private Dictionary<int, t_armor_propertyBean> map = new Dictionary<int, t_armor_propertyBean>();
        public Type BinType = typeof(t_armor_propertyBean);
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        /// <summary>
        /// Keys are t_armor_part values. A miss logs an error and returns null.
        /// </summary>
        public t_armor_propertyBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_armor_propertyBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            list.Clear();
            map.Clear();

            byte[] data = ConfigManager.Singleton.GetData(typeof(t_armor_propertyBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_armor_propertyBean bean = new t_armor_propertyBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // If two records share a t_armor_part, Add throws on the second. The catch
                        // logs it and loading stops, so that record sits in the list only and the
                        // records after it are in neither collection.
                        map.Add(bean.t_armor_part, bean);
                    }

                }
                catch (Exception e)
                {
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_armor_propertyBean).Name);
                }
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_armor_propertyBean).Name + ".bytes");
            }
            // ReturnObj is called with the type name plus ".bytes" on both paths.
            ResManager.Singleton.ReturnObj(typeof(t_armor_propertyBean).Name + ".bytes");
        }
    }

}
