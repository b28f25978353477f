/*
 * Holds the t_reinBean table, read from the bytes that ConfigManager returns under that type name
 * and indexed by t_id. loadDataFromBin resets a list and a map, then reads records in sequence,
 * adding each record to the list and then to the map. GetBin only finds what the latest load
 * added, and it returns null with a logged error otherwise.
 */
namespace Data.Containers
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Data.Beans;
    public class t_reinContainer : BaseContainer
    {
        public System.Type BinType = typeof(t_reinBean);
        private List<t_reinBean> list = new List<t_reinBean>();
        private Dictionary<int, t_reinBean> map = new Dictionary<int, t_reinBean>();
        public t_reinContainer()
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
        public t_reinBean GetBin(int key)
        {
            if (this.map.ContainsKey(key))
            {
                return this.map[key];
            }
            // A miss is logged with the requested key, and the method returns null.
            Debug.LogError("can not find Bin > t_reinBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_reinBean).Name);
            if (data != null)
            {
                DataInputStream stream = new DataInputStream(data);
                try
                {
                    // Loop ends when Available returns zero. A LoadData exception jumps to the
                    // catch and skips the partly read bean.
                    while (stream.Available() != 0)
                    {
                        t_reinBean item = new t_reinBean();
                        item.LoadData(stream);
                        this.list.Add(item);
                        // A duplicate t_id throws after list.Add, for example ids 5, 5 give a list
                        // of two and a map of one.
                        this.map.Add(item.t_id, item);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e, typeof(t_reinBean).Name });
                }
                stream.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_reinBean).Name + ".bytes" });
            }
            ResManager.Singleton.ReturnObj(typeof(t_reinBean).Name + ".bytes");
        }
    }
}
