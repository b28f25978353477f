/*
 * Parses the t_ring_growBean table from the bytes that ConfigManager returns for that type name.
 * Its map is keyed by t_ring_equipt rather than by an id field, so GetBin takes a t_ring_equipt
 * value. loadDataFromBin clears both collections, reads records until the stream is empty, and
 * adds each record to the list and then to the map.
 */
namespace Data.Containers
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Data.Beans;
    public class t_ring_growContainer : BaseContainer
    {
        public System.Type BinType = typeof(t_ring_growBean);
        private List<t_ring_growBean> list = new List<t_ring_growBean>();
        /// <summary>
        /// Only one bean per t_ring_equipt value fits here.
        /// </summary>
        private Dictionary<int, t_ring_growBean> map = new Dictionary<int, t_ring_growBean>();
        public t_ring_growContainer()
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
        public t_ring_growBean GetBin(int key)
        {
            if (this.map.ContainsKey(key))
            {
                return this.map[key];
            }
            // The logged text says id, but the key that missed is a t_ring_equipt value.
            Debug.LogError("can not find Bin > t_ring_growBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_ring_growBean).Name);
            if (data != null)
            {
                DataInputStream stream = new DataInputStream(data);
                try
                {
                    while (stream.Available() != 0)
                    {
                        t_ring_growBean item = new t_ring_growBean();
                        item.LoadData(stream);
                        this.list.Add(item);
                        // Two records with the same t_ring_equipt throw here. The catch then ends
                        // parsing, and the list holds one more bean than the map.
                        this.map.Add(item.t_ring_equipt, item);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e, typeof(t_ring_growBean).Name });
                }
                stream.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_ring_growBean).Name + ".bytes" });
            }
            ResManager.Singleton.ReturnObj(typeof(t_ring_growBean).Name + ".bytes");
        }
    }
}
