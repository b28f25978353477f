/*
 * Loads the t_rideBean table from the bytes that ConfigManager returns for that type name, using
 * string keys where the other tables use ints. loadDataFromBin fills a list in read order and a
 * map keyed by the string t_id, and GetBin looks up that map. Lookups before a load find nothing.
 */
namespace Data.Containers
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Data.Beans;
    public class t_rideContainer : BaseContainer
    {
        public System.Type BinType = typeof(t_rideBean);
        private List<t_rideBean> list = new List<t_rideBean>();
        /// <summary>
        /// Dictionary keys cannot be null, so a bean whose t_id is null makes Add throw, and the
        /// load stops at that point.
        /// </summary>
        private Dictionary<string, t_rideBean> map = new Dictionary<string, t_rideBean>();
        public t_rideContainer()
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
        /// <summary>
        /// A null key makes ContainsKey throw ArgumentNullException instead of logging and
        /// returning null.
        /// </summary>
        public t_rideBean GetBin(string key)
        {
            if (this.map.ContainsKey(key))
            {
                return this.map[key];
            }
            Debug.LogError("can not find Bin > t_rideBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_rideBean).Name);
            if (data != null)
            {
                DataInputStream stream = new DataInputStream(data);
                try
                {
                    while (stream.Available() != 0)
                    {
                        t_rideBean item = new t_rideBean();
                        item.LoadData(stream);
                        this.list.Add(item);
                        // Repeated ids throw here after the bean was already added to the list.
                        this.map.Add(item.t_id, item);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e, typeof(t_rideBean).Name });
                }
                stream.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_rideBean).Name + ".bytes" });
            }
            ResManager.Singleton.ReturnObj(typeof(t_rideBean).Name + ".bytes");
        }
    }
}
