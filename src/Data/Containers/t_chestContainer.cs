/*
 * Loads the t_chestBean records from the config blob into a list, in read order, and into a map
 * keyed by t_id. loadDataFromBin fills them, and the other methods only read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_chestContainer : BaseContainer {
		private List<t_chestBean> list = new List<t_chestBean>();
		private Dictionary<int, t_chestBean> map = new Dictionary<int, t_chestBean>();
		public Type BinType = typeof(t_chestBean); 
		
		public t_chestContainer() {
		}
		
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		/// <summary>
		/// Looks up by t_id; a missing id logs an error and yields null instead of throwing.
		/// </summary>
		public t_chestBean GetBin(int key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_chestBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			list.Clear();
			map.Clear();
			
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_chestBean).Name);
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				try {
					// Records are read back to back with no count in front, stopping when
					// Available reports zero bytes left. Each pass adds one record to both
					// collections.
					while (dis.Available() != 0) {
						t_chestBean bin = new t_chestBean();
						bin.LoadData(dis);
						list.Add(bin);
						map.Add(bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_chestBean).Name);
				}
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_chestBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_chestBean).Name + ".bytes");
		}
	}
}
