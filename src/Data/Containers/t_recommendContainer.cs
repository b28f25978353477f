/*
 * Parses the t_recommendBean config blob, obtained from ConfigManager by type name, into a list
 * and a map keyed by t_id. loadDataFromBin clears both collections and then refills them, so a
 * repeated call yields only the newest data. GetBin serves lookups from the map, and getList and
 * getMap hand the same live collections to BaseContainer callers.
 */
namespace Data.Containers
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Data.Beans;
    public class t_recommendContainer : BaseContainer
    {
        public System.Type BinType = typeof(t_recommendBean);
        private List<t_recommendBean> list = new List<t_recommendBean>();
        private Dictionary<int, t_recommendBean> map = new Dictionary<int, t_recommendBean>();
        public t_recommendContainer()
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
        public t_recommendBean GetBin(int key)
        {
            if (this.map.ContainsKey(key))
            {
                return this.map[key];
            }
            Debug.LogError("can not find Bin > t_recommendBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            // Both collections are emptied even when the data later turns out to be missing, so a
            // failed reload leaves the container empty.
            this.list.Clear();
            this.map.Clear();
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_recommendBean).Name);
            if (data != null)
            {
                DataInputStream stream = new DataInputStream(data);
                try
                {
                    // One bean is read per pass until Available reports nothing left.
                    while (stream.Available() != 0)
                    {
                        t_recommendBean item = new t_recommendBean();
                        item.LoadData(stream);
                        this.list.Add(item);
                        this.map.Add(item.t_id, item);
                    }
                }
                catch (Exception e)
                {
                    // Logs the exception together with the type name. Any later records in the
                    // blob are not read.
                    Debuger.Err(new object[] { "import data error: " + e, typeof(t_recommendBean).Name });
                }
                stream.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_recommendBean).Name + ".bytes" });
            }
            // Called with the .bytes name on both the found and not-found paths.
            ResManager.Singleton.ReturnObj(typeof(t_recommendBean).Name + ".bytes");
        }
    }
}
