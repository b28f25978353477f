/*
 * Reads the t_randomnpcBean table out of the bytes that ConfigManager returns for that type name
 * and indexes it by t_id. loadDataFromBin first empties a list and a map, then parses one bean per
 * loop pass, appending it to the list and adding it to the map. GetBin reads the map and returns
 * null, with a logged error, for any id it lacks.
 */
namespace Data.Containers
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Data.Beans;
    public class t_randomnpcContainer : BaseContainer
    {
        public System.Type BinType = typeof(t_randomnpcBean);
        private List<t_randomnpcBean> list = new List<t_randomnpcBean>();
        private Dictionary<int, t_randomnpcBean> map = new Dictionary<int, t_randomnpcBean>();
        public t_randomnpcContainer()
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
        public t_randomnpcBean GetBin(int key)
        {
            if (this.map.ContainsKey(key))
            {
                return this.map[key];
            }
            Debug.LogError("can not find Bin > t_randomnpcBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            // The lookup name is the bean's type name. The .bytes suffix only appears in the log
            // message and in the ReturnObj call.
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_randomnpcBean).Name);
            if (data != null)
            {
                DataInputStream stream = new DataInputStream(data);
                try
                {
                    // Loops while Available is nonzero. If the stream holds zero bytes, no bean is
                    // created.
                    while (stream.Available() != 0)
                    {
                        t_randomnpcBean item = new t_randomnpcBean();
                        item.LoadData(stream);
                        this.list.Add(item);
                        this.map.Add(item.t_id, item);
                    }
                }
                catch (Exception e)
                {
                    // A failure here leaves the collections holding only the records read before
                    // it.
                    Debuger.Err(new object[] { "import data error: " + e, typeof(t_randomnpcBean).Name });
                }
                stream.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_randomnpcBean).Name + ".bytes" });
            }
            // ReturnObj runs on every path, including the one where no data was found.
            ResManager.Singleton.ReturnObj(typeof(t_randomnpcBean).Name + ".bytes");
        }
    }
}
