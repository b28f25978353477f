/*
 * Builds a lookup of t_resources_retriveBean records from the config bytes that ConfigManager
 * returns for that type name. loadDataFromBin parses beans one after another, appending each to a
 * list in file order and adding it to a map keyed by t_id. GetBin answers from the map, and
 * getList and getMap return those same collections. A load must happen before any GetBin call
 * returns a bean.
 */
namespace Data.Containers
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Data.Beans;
    public class t_resources_retriveContainer : BaseContainer
    {
        public System.Type BinType = typeof(t_resources_retriveBean);
        private List<t_resources_retriveBean> list = new List<t_resources_retriveBean>();
        private Dictionary<int, t_resources_retriveBean> map = new Dictionary<int, t_resources_retriveBean>();
        public t_resources_retriveContainer()
        {
        }
        public override System.Collections.IList getList()
        {
            return this.list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return this.map;
        }
        public t_resources_retriveBean GetBin(int key)
        {
            if (this.map.ContainsKey(key))
            {
                return this.map[key];
            }
            Debug.LogError("can not find Bin > t_resources_retriveBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            // Clearing first means that a reload replaces the earlier contents instead of merging
            // into them.
            this.list.Clear();
            this.map.Clear();
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_resources_retriveBean).Name);
            if (data != null)
            {
                DataInputStream stream = new DataInputStream(data);
                try
                {
                    // Each pass consumes one record, and the loop stops once Available reports
                    // zero, so an empty array loads nothing.
                    while (stream.Available() != 0)
                    {
                        t_resources_retriveBean item = new t_resources_retriveBean();
                        item.LoadData(stream);
                        this.list.Add(item);
                        this.map.Add(item.t_id, item);
                    }
                }
                catch (Exception e)
                {
                    // Any exception, including a repeated t_id, is logged here and ends parsing.
                    // Beans read before the failure stay loaded.
                    Debuger.Err(new object[] { "import data error: " + e, typeof(t_resources_retriveBean).Name });
                }
                stream.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_resources_retriveBean).Name + ".bytes" });
            }
            ResManager.Singleton.ReturnObj(typeof(t_resources_retriveBean).Name + ".bytes");
        }
    }
}
