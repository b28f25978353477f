/*
 * Builds a lookup table of t_propertyBean records from the bytes that ConfigManager supplies for
 * the bean's type name. loadDataFromBin parses records one after another into a list and into a
 * map keyed by t_id, and GetBin reads from that map. Calling loadDataFromBin a second time
 * discards everything the first call loaded.
 */
namespace Data.Containers
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Data.Beans;
    public class t_propertyContainer : BaseContainer
    {
        public System.Type BinType = typeof(t_propertyBean);
        private List<t_propertyBean> list = new List<t_propertyBean>();
        private Dictionary<int, t_propertyBean> map = new Dictionary<int, t_propertyBean>();
        public t_propertyContainer()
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
        public t_propertyBean GetBin(int key)
        {
            if (this.map.ContainsKey(key))
            {
                return this.map[key];
            }
            Debug.LogError("can not find Bin > t_propertyBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            // Clearing both collections first makes a reload replace the old contents instead of
            // adding to them.
            this.list.Clear();
            this.map.Clear();
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_propertyBean).Name);
            if (data != null)
            {
                DataInputStream stream = new DataInputStream(data);
                try
                {
                    // Each pass reads one record, and the loop stops once Available reports zero,
                    // so an empty blob leaves both collections empty.
                    while (stream.Available() != 0)
                    {
                        t_propertyBean item = new t_propertyBean();
                        item.LoadData(stream);
                        this.list.Add(item);
                        this.map.Add(item.t_id, item);
                    }
                }
                catch (Exception e)
                {
                    // Any exception, including a duplicate t_id from map.Add, is logged here and
                    // ends parsing. Records read before it stay loaded.
                    Debuger.Err(new object[] { "import data error: " + e, typeof(t_propertyBean).Name });
                }
                stream.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_propertyBean).Name + ".bytes" });
            }
            ResManager.Singleton.ReturnObj(typeof(t_propertyBean).Name + ".bytes");
        }
    }
}
