/*
 * Keeps the t_daily_taskrewardBean config table in memory, in file order in a list and by t_id in
 * a map. The data comes only from loadDataFromBin, which fetches bytes from ConfigManager under
 * the type's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_daily_taskrewardContainer : BaseContainer {
		private List<t_daily_taskrewardBean> list = new List<t_daily_taskrewardBean>();
		private Dictionary<int, t_daily_taskrewardBean> map = new Dictionary<int, t_daily_taskrewardBean>();
		public Type BinType = typeof(t_daily_taskrewardBean); 
		
		public t_daily_taskrewardContainer() {
		}
		
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		/// <summary>
		/// Logs and returns null when the id is absent, which includes every id before any load has
		/// run.
		/// </summary>
		public t_daily_taskrewardBean GetBin(int key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_daily_taskrewardBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			list.Clear();
			map.Clear();
			
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_daily_taskrewardBean).Name);
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				try {
					while (dis.Available() != 0) {
						t_daily_taskrewardBean bin = new t_daily_taskrewardBean();
						bin.LoadData(dis);
						list.Add(bin);
						// A repeated t_id throws here after the list add, so the list ends one
						// longer than the map and no later records are read.
						map.Add(bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_daily_taskrewardBean).Name);
				}
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_daily_taskrewardBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_daily_taskrewardBean).Name + ".bytes");
		}
	}
}
