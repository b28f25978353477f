/*
 * Parses the t_qanda_questionBean table from the bytes that ConfigManager returns for that type
 * name. The list keeps file order and the map gives lookup by t_id, and both hold the same bean
 * instances. GetBin returns null with a logged error for any unknown id, which includes every call
 * made before loadDataFromBin has run.
 */
namespace Data.Containers
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Data.Beans;
    public class t_qanda_questionContainer : BaseContainer
    {
        public System.Type BinType = typeof(t_qanda_questionBean);
        private List<t_qanda_questionBean> list = new List<t_qanda_questionBean>();
        private Dictionary<int, t_qanda_questionBean> map = new Dictionary<int, t_qanda_questionBean>();
        public t_qanda_questionContainer()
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
        public t_qanda_questionBean GetBin(int key)
        {
            if (this.map.ContainsKey(key))
            {
                return this.map[key];
            }
            Debug.LogError("can not find Bin > t_qanda_questionBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            this.list.Clear();
            this.map.Clear();
            // A null result sends control to the else branch, which logs the missing .bytes name
            // and leaves both collections empty.
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_qanda_questionBean).Name);
            if (data != null)
            {
                DataInputStream stream = new DataInputStream(data);
                try
                {
                    while (stream.Available() != 0)
                    {
                        t_qanda_questionBean item = new t_qanda_questionBean();
                        item.LoadData(stream);
                        this.list.Add(item);
                        this.map.Add(item.t_id, item);
                    }
                }
                catch (Exception e)
                {
                    Debuger.Err(new object[] { "import data error: " + e, typeof(t_qanda_questionBean).Name });
                }
                // Close sits after the try/catch, so it runs whether parsing finished or an
                // exception was caught.
                stream.Close();
            }
            else
            {
                Debuger.Err(new object[] { "找不到配置数据：" + typeof(t_qanda_questionBean).Name + ".bytes" });
            }
            // ReturnObj is called with the .bytes name on both paths, whether or not any data was
            // found.
            ResManager.Singleton.ReturnObj(typeof(t_qanda_questionBean).Name + ".bytes");
        }
    }
}
