/*
 * Holds every t_buffBean read from the binary config, in a list that keeps file order and a map
 * keyed by t_buff_id rather than t_id. loadDataFromBin is the only method that writes them; the
 * other members expose the same collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_buffContainer : BaseContainer {
		private List<t_buffBean> list = new List<t_buffBean>();
		private Dictionary<int, t_buffBean> map = new Dictionary<int, t_buffBean>();
		public Type BinType = typeof(t_buffBean); 
		
		public t_buffContainer() {
		}
		
		/// <summary>
		/// Returns the live list itself, so a change made by a caller shows up in every later read.
		/// </summary>
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		public t_buffBean GetBin(int key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_buffBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			list.Clear();
			map.Clear();
			
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_buffBean).Name);
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				try {
					// Records are read back to back with no count in front, and the loop stops
					// when Available reports zero bytes left.
					while (dis.Available() != 0) {
						t_buffBean bin = new t_buffBean();
						bin.LoadData(dis);
						list.Add(bin);
						map.Add(bin.t_buff_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_buffBean).Name);
				}
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_buffBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_buffBean).Name + ".bytes");
		}
	}
}
