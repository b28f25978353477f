/*
 * Loads the t_daily_taskBean table from binary config into an ordered list and a map keyed by
 * t_id. loadDataFromBin resets both, reads records until the stream is spent, then returns the
 * resource; the other members just read the results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_daily_taskContainer : BaseContainer {
		private List<t_daily_taskBean> list = new List<t_daily_taskBean>();
		private Dictionary<int, t_daily_taskBean> map = new Dictionary<int, t_daily_taskBean>();
		public Type BinType = typeof(t_daily_taskBean); 
		
		public t_daily_taskContainer() {
		}
		
		/// <summary>
		/// Returns the same object on every call, not a copy, so callers see later reloads.
		/// </summary>
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		public t_daily_taskBean GetBin(int key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_daily_taskBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			list.Clear();
			map.Clear();
			
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_daily_taskBean).Name);
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				try {
					while (dis.Available() != 0) {
						t_daily_taskBean bin = new t_daily_taskBean();
						bin.LoadData(dis);
						list.Add(bin);
						map.Add(bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_daily_taskBean).Name);
				}
				// Reached after both normal completion and a caught error, since the catch does
				// not rethrow.
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_daily_taskBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_daily_taskBean).Name + ".bytes");
		}
	}
}
