/*
 * Loads the t_prayBean table from a byte blob that ConfigManager returns under the bean's type
 * name. The records are kept in two collections: a list in read order and a map keyed by t_id.
 * loadDataFromBin fills both collections, and it must run before GetBin can find anything. Until
 * then the map is empty, so every lookup logs an error and returns null. getList and getMap return
 * the container's own collections, not copies.
 */
namespace Data.Containers
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Data.Beans;
    public class t_prayContainer : BaseContainer
    {
        public System.Type BinType = typeof(t_prayBean);
        private List<t_prayBean> list = new List<t_prayBean>();
        private Dictionary<int, t_prayBean> map = new Dictionary<int, t_prayBean>();
        public t_prayContainer()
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
        public t_prayBean GetBin(int key)
        {
            if (this.map.ContainsKey(key))
            {
                return this.map[key];
            }
            // An unknown id is logged and yields null, so every caller has to check the result.
            Debug.LogError("can not find Bin > t_prayBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_prayBean).Name);
            if (data != null)
            {
                DataInputStream stream = new DataInputStream(data);
                try
                {
                    while (stream.Available() != 0)
                    {
                        t_prayBean item = new t_prayBean();
                        item.LoadData(stream);
                        this.list.Add(item);
                        // The list gets the item before the map does. With ids 1, 2, 2, the third
                        // Add throws, which leaves three list entries, two map entries and no
                        // further records read.
                        this.map.Add(item.t_id, item);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e, typeof(t_prayBean).Name });
                }
                stream.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_prayBean).Name + ".bytes" });
            }
            ResManager.Singleton.ReturnObj(typeof(t_prayBean).Name + ".bytes");
        }
    }
}
