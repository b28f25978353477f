/*
 * Turns the t_ragnarok_battlefieldBean config bytes, fetched from ConfigManager by type name, into
 * a list in file order and a map keyed by t_id. loadDataFromBin does the parsing and can be called
 * again to reload, since it clears both collections first. GetBin looks up the map and logs an
 * error on a miss. getList and getMap return the same collection objects that loading fills.
 */
namespace Data.Containers
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Data.Beans;
    public class t_ragnarok_battlefieldContainer : BaseContainer
    {
        public System.Type BinType = typeof(t_ragnarok_battlefieldBean);
        private List<t_ragnarok_battlefieldBean> list = new List<t_ragnarok_battlefieldBean>();
        private Dictionary<int, t_ragnarok_battlefieldBean> map = new Dictionary<int, t_ragnarok_battlefieldBean>();
        public t_ragnarok_battlefieldContainer()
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
        public t_ragnarok_battlefieldBean GetBin(int key)
        {
            if (this.map.ContainsKey(key))
            {
                return this.map[key];
            }
            // Returns null after logging, so a caller that dereferences the result without a check
            // fails on a missing id.
            Debug.LogError("can not find Bin > t_ragnarok_battlefieldBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_ragnarok_battlefieldBean).Name);
            if (data != null)
            {
                DataInputStream stream = new DataInputStream(data);
                try
                {
                    while (stream.Available() != 0)
                    {
                        t_ragnarok_battlefieldBean item = new t_ragnarok_battlefieldBean();
                        item.LoadData(stream);
                        this.list.Add(item);
                        // Dictionary.Add throws on a duplicate t_id. The catch below then logs it,
                        // and reading stops with the items read so far kept.
                        this.map.Add(item.t_id, item);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e, typeof(t_ragnarok_battlefieldBean).Name });
                }
                // Close is reached after both a normal finish and a caught exception.
                stream.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_ragnarok_battlefieldBean).Name + ".bytes" });
            }
            ResManager.Singleton.ReturnObj(typeof(t_ragnarok_battlefieldBean).Name + ".bytes");
        }
    }
}
