/*
 * Loads t_activityBean records from config bytes into a list in stream order and a dictionary
 * keyed by t_id. loadDataFromBin must run before lookups find anything, and each call clears and
 * refills both collections.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;
namespace Data.Containers
{
    public class t_activityContainer : Data.Containers.BaseContainer
    {

        private List<t_activityBean> list = new List<t_activityBean>();
        private Dictionary<int, t_activityBean> map = new Dictionary<int, t_activityBean>();
        public Type BinType = typeof(t_activityBean);
        public override System.Collections.IList getList()
        {
            return list;
        }
        public override System.Collections.IDictionary getMap()
        {
            return map;
        }
        /// <summary>
        /// Looks up by t_id. An unknown key is logged as an error and yields null rather than an
        /// exception.
        /// </summary>
        public t_activityBean GetBin(int key)
        {
            if (map.ContainsKey(key))
            {
                return map[key];
            }
            UnityEngine.Debug.LogError("can not find Bin > t_activityBean, id > " + key);
            return null;
        }
        public void loadDataFromBin()
        {
            list.Clear();
            map.Clear();

            byte[] data = ConfigManager.Singleton.GetData(typeof(t_activityBean).Name);
            if (data != null)
            {
                DataInputStream dis = new DataInputStream(data);
                try
                {
                    // Each pass reads one bean. If a read throws partway through, that bean is
                    // never added and the catch ends the loop.
                    while (dis.Available() != 0)
                    {
                        t_activityBean bean = new t_activityBean();
                        bean.LoadData(dis);
                        list.Add(bean);
                        // A duplicate t_id throws here, after list.Add, so the list keeps one more
                        // bean than the map.
                        map.Add(bean.t_id, bean);
                    }

                }
                catch (Exception e)
                {
                    Debuger.Err("import data error: " + e.ToString(),
                    typeof(t_activityBean).Name);
                }
                dis.Close();
            }
            else
            {
                Debuger.Err("找不到配置数据：" + typeof(t_activityBean).Name + ".bytes");
            }
            ResManager.Singleton.ReturnObj(typeof(t_activityBean).Name + ".bytes");
        }
    }

}
