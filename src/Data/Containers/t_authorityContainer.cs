/*
 * Loads t_authorityBean records from config bytes into a list in stream order and a dictionary
 * keyed by t_id. Callers should invoke loadDataFromBin before reading, and since it clears both
 * collections first, reloading replaces rather than appends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_authorityContainer : Data.Containers.BaseContainer
    {

        private List<t_authorityBean> list = new List<t_authorityBean>();
        private Dictionary<int, t_authorityBean> map = new Dictionary<int, t_authorityBean>();
        public Type BinType = typeof(t_authorityBean);
        public override System.Collections.IList getList()
        {
            return list;
        }
        /// <summary>
        /// Returns the live dictionary rather than a copy, so entries a caller adds or removes
        /// affect GetBin.
        /// </summary>
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        public t_authorityBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_authorityBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            list.Clear();
            map.Clear();

            byte[] data = ConfigManager.Singleton.GetData(typeof(t_authorityBean).Name);
            // Missing data is logged and the collections are left empty; no exception is thrown.
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_authorityBean bean = new t_authorityBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // For records with t_id 5, 9, 5, the third Add throws and the catch logs
                        // it. The list then holds three beans and the map two.
                        map.Add(bean.t_id, bean);
                    }

                }
                catch (Exception e)
                {
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_authorityBean).Name);
                }
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_authorityBean).Name + ".bytes");
            }
            ResManager.Singleton.ReturnObj(typeof(t_authorityBean).Name + ".bytes");
        }
    }

}
