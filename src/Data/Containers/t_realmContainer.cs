/*
 * Loads the t_realmBean table from the bytes that ConfigManager provides under the bean's type
 * name. The parsed beans go into a list in file order and a map keyed by t_id, and both refer to
 * the same objects. loadDataFromBin must come before GetBin, since lookups only see what the last
 * load put into the map.
 */
namespace Data.Containers
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Data.Beans;
    public class t_realmContainer : BaseContainer
    {
        public System.Type BinType = typeof(t_realmBean);
        private List<t_realmBean> list = new List<t_realmBean>();
        private Dictionary<int, t_realmBean> map = new Dictionary<int, t_realmBean>();
        public t_realmContainer()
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
        /// Checks ContainsKey first, so a miss logs the id and returns null instead of throwing
        /// KeyNotFoundException.
        /// </summary>
        public t_realmBean GetBin(int key)
        {
            if (this.map.ContainsKey(key))
            {
                return this.map[key];
            }
            Debug.LogError("can not find Bin > t_realmBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_realmBean).Name);
            if (data != null)
            {
                DataInputStream stream = new DataInputStream(data);
                try
                {
                    while (stream.Available() != 0)
                    {
                        t_realmBean item = new t_realmBean();
                        item.LoadData(stream);
                        this.list.Add(item);
                        // If this Add throws on a repeated t_id, the bean just added to the list
                        // stays there, and the list then counts one more entry than the map.
                        this.map.Add(item.t_id, item);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e, typeof(t_realmBean).Name });
                }
                // Close runs after the try/catch, whatever the parse result was.
                stream.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_realmBean).Name + ".bytes" });
            }
            ResManager.Singleton.ReturnObj(typeof(t_realmBean).Name + ".bytes");
        }
    }
}
