/*
 * Loads t_biaoqingBean records from config bytes into a list in stream order and a dictionary
 * keyed by t_ID, with a capital ID in this bean. loadDataFromBin must run before GetBin finds
 * anything, and it can be rerun to rebuild both collections from scratch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_biaoqingContainer : Data.Containers.BaseContainer
    {

        private List<t_biaoqingBean> list = new List<t_biaoqingBean>();
        private Dictionary<int, t_biaoqingBean> map = new Dictionary<int, t_biaoqingBean>();
        public Type BinType = typeof(t_biaoqingBean);
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        /// <summary>
        /// A key absent from the map logs an error and returns null.
        /// </summary>
        public t_biaoqingBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_biaoqingBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            list.Clear();
            map.Clear();

            // The bytes are requested under the bean's type name. Null data skips reading and logs
            // the missing ".bytes" file.
            byte[] data = ConfigManager.Singleton.GetData(typeof(t_biaoqingBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    while (dis.Available() != 0)
                    {
                        t_biaoqingBean bean = new t_biaoqingBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // A duplicate t_ID throws here. The catch logs it and loading ends,
                        // leaving that bean in the list only.
                        map.Add(bean.t_ID, bean);
                    }

                }
                catch (Exception e)
                {
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_biaoqingBean).Name);
                }
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_biaoqingBean).Name + ".bytes");
            }
            ResManager.Singleton.ReturnObj(typeof(t_biaoqingBean).Name + ".bytes");
        }
    }

}
