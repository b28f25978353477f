/*
 * Loads the t_remissionBean table from the bytes that ConfigManager returns for that type name.
 * Unlike a map keyed by t_id, the map here is keyed by t_type_id, so GetBin's key is matched
 * against that field. loadDataFromBin clears and refills the list and the map, and it must run
 * before any lookup can succeed.
 */
namespace Data.Containers
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Data.Beans;
    public class t_remissionContainer : BaseContainer
    {
        public System.Type BinType = typeof(t_remissionBean);
        private List<t_remissionBean> list = new List<t_remissionBean>();
        /// <summary>
        /// Each t_type_id can map to only one bean.
        /// </summary>
        private Dictionary<int, t_remissionBean> map = new Dictionary<int, t_remissionBean>();
        public t_remissionContainer()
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
        public t_remissionBean GetBin(int key)
        {
            if (this.map.ContainsKey(key))
            {
                return this.map[key];
            }
            // A type id with no entry is logged and yields null.
            Debug.LogError("can not find Bin > t_remissionBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_remissionBean).Name);
            if (data != null)
            {
                DataInputStream stream = new DataInputStream(data);
                try
                {
                    while (stream.Available() != 0)
                    {
                        t_remissionBean item = new t_remissionBean();
                        item.LoadData(stream);
                        this.list.Add(item);
                        // Two records that share a t_type_id make this Add throw, so parsing stops
                        // there. The second record stays in the list but not in the map.
                        this.map.Add(item.t_type_id, item);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e, typeof(t_remissionBean).Name });
                }
                stream.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_remissionBean).Name + ".bytes" });
            }
            // Runs on every path through the method.
            ResManager.Singleton.ReturnObj(typeof(t_remissionBean).Name + ".bytes");
        }
    }
}
