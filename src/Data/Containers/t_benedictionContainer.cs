/*
 * Loads t_benedictionBean records from config bytes into a list in stream order and a dictionary
 * keyed by t_dangqianzhi. Lookups find data only after loadDataFromBin, which clears and refills
 * both collections on each call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_benedictionContainer : Data.Containers.BaseContainer
    {

        private List<t_benedictionBean> list = new List<t_benedictionBean>();
        private Dictionary<int, t_benedictionBean> map = new Dictionary<int, t_benedictionBean>();
        public Type BinType = typeof(t_benedictionBean);
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        /// <summary>
        /// Looks up by t_dangqianzhi. An absent value is logged and null is returned.
        /// </summary>
        public t_benedictionBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_benedictionBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            list.Clear();
            map.Clear();

            byte[] data = ConfigManager.Singleton.GetData(typeof(t_benedictionBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    // Every bean reads its fields from the same shared stream, one record after
                    // another. A read that throws ends the loop through the catch, and the partly
                    // read bean is not added.
                    while (dis.Available() != 0)
                    {
                        t_benedictionBean bean = new t_benedictionBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // Each t_dangqianzhi must be unique. A repeat throws after list.Add, so
                        // the list ends one bean longer than the map and later records are
                        // dropped.
                        map.Add(bean.t_dangqianzhi, bean);
                    }

                }
                catch (Exception e)
                {
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_benedictionBean).Name);
                }
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_benedictionBean).Name + ".bytes");
            }
            ResManager.Singleton.ReturnObj(typeof(t_benedictionBean).Name + ".bytes");
        }
    }

}
