/*
 * Loads the t_qinmiBean table from the bytes that ConfigManager holds under the bean's type name,
 * then serves lookups by t_id. loadDataFromBin owns both collections: it clears them, reads
 * records in order, and adds each record to the list and then to the map. Call loadDataFromBin
 * before GetBin, because the map starts out empty.
 */
namespace Data.Containers
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Data.Beans;
    public class t_qinmiContainer : BaseContainer
    {
        public System.Type BinType = typeof(t_qinmiBean);
        private List<t_qinmiBean> list = new List<t_qinmiBean>();
        private Dictionary<int, t_qinmiBean> map = new Dictionary<int, t_qinmiBean>();
        public t_qinmiContainer()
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
        public t_qinmiBean GetBin(int key)
        {
            if (this.map.ContainsKey(key))
            {
                return this.map[key];
            }
            Debug.LogError("can not find Bin > t_qinmiBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            // A null array takes the else branch, and no records are loaded.
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_qinmiBean).Name);
            if (data != null)
            {
                DataInputStream stream = new DataInputStream(data);
                try
                {
                    // The stream is read until Available returns zero, one bean per pass. If
                    // LoadData throws partway through a record, that bean is never added.
                    while (stream.Available() != 0)
                    {
                        t_qinmiBean item = new t_qinmiBean();
                        item.LoadData(stream);
                        this.list.Add(item);
                        this.map.Add(item.t_id, item);
                    }
                }
                catch (Exception e)
                {
                    // The catch covers every exception, so parsing stops at the first failure and
                    // the method still continues to Close and ReturnObj.
                    Debuger.Err(new object[] { "import data error: " + e, typeof(t_qinmiBean).Name });
                }
                stream.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_qinmiBean).Name + ".bytes" });
            }
            ResManager.Singleton.ReturnObj(typeof(t_qinmiBean).Name + ".bytes");
        }
    }
}
