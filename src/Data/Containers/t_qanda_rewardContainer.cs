/*
 * Holds the t_qanda_rewardBean records parsed from the blob that ConfigManager returns for that
 * type name. loadDataFromBin clears and refills a list and a map keyed by t_id, reading records
 * until the stream is exhausted. GetBin answers lookups from the map, and getList and getMap
 * expose the live collections to code that uses BaseContainer.
 */
namespace Data.Containers
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Data.Beans;
    public class t_qanda_rewardContainer : BaseContainer
    {
        public System.Type BinType = typeof(t_qanda_rewardBean);
        private List<t_qanda_rewardBean> list = new List<t_qanda_rewardBean>();
        /// <summary>
        /// Keyed by t_id, so only one bean per id can be stored.
        /// </summary>
        private Dictionary<int, t_qanda_rewardBean> map = new Dictionary<int, t_qanda_rewardBean>();
        public t_qanda_rewardContainer()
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
        public t_qanda_rewardBean GetBin(int key)
        {
            if (this.map.ContainsKey(key))
            {
                return this.map[key];
            }
            // A miss logs the requested id and returns null instead of throwing.
            Debug.LogError("can not find Bin > t_qanda_rewardBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_qanda_rewardBean).Name);
            if (data != null)
            {
                DataInputStream stream = new DataInputStream(data);
                try
                {
                    while (stream.Available() != 0)
                    {
                        t_qanda_rewardBean item = new t_qanda_rewardBean();
                        item.LoadData(stream);
                        this.list.Add(item);
                        // A repeated t_id throws here after the item was already added to the
                        // list, so the list can end up holding more entries than the map.
                        this.map.Add(item.t_id, item);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e, typeof(t_qanda_rewardBean).Name });
                }
                stream.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_qanda_rewardBean).Name + ".bytes" });
            }
            // This runs even when GetData returned null.
            ResManager.Singleton.ReturnObj(typeof(t_qanda_rewardBean).Name + ".bytes");
        }
    }
}
