/*
 * Loads t_day_payBean records from config and indexes them by t_level, a string key, beside a list
 * in file order. loadDataFromBin fills both, and GetBin looks up one record by that level string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_day_payContainer : BaseContainer {
		private List<t_day_payBean> list = new List<t_day_payBean>();
		private Dictionary<string, t_day_payBean> map = new Dictionary<string, t_day_payBean>();
		public Type BinType = typeof(t_day_payBean); 
		
		public t_day_payContainer() {
		}
		
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		/// <summary>
		/// Lookups use exact string matching, so "01" and "1" are different keys. A null key makes
		/// ContainsKey throw rather than log.
		/// </summary>
		public t_day_payBean GetBin(string key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_day_payBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			list.Clear();
			map.Clear();
			
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_day_payBean).Name);
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				try {
					while (dis.Available() != 0) {
						t_day_payBean bin = new t_day_payBean();
						bin.LoadData(dis);
						list.Add(bin);
						// Two records with the same t_level make Add throw and stop the load, with
						// the second one kept in list only.
						map.Add(bin.t_level, bin);
					}
				} catch (Exception ex) {
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_day_payBean).Name);
				}
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_day_payBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_day_payBean).Name + ".bytes");
		}
	}
}
