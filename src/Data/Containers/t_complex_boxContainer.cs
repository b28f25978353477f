/*
 * Reads t_complex_boxBean records from config bytes and stores each one in a list and in a map
 * keyed by t_id. loadDataFromBin must run first. After that, GetBin answers single-id lookups and
 * the getters expose the whole collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_complex_boxContainer : BaseContainer {
		private List<t_complex_boxBean> list = new List<t_complex_boxBean>();
		private Dictionary<int, t_complex_boxBean> map = new Dictionary<int, t_complex_boxBean>();
		public Type BinType = typeof(t_complex_boxBean); 
		
		public t_complex_boxContainer() {
		}
		
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		/// <summary>
		/// Returns null on a miss and logs an error: asking for an id that is not in the file
		/// returns null, not a default record.
		/// </summary>
		public t_complex_boxBean GetBin(int key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_complex_boxBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			list.Clear();
			// The map is cleared together with the list so the two stay in step across reloads.
			map.Clear();
			
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_complex_boxBean).Name);
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				try {
					while (dis.Available() != 0) {
						t_complex_boxBean bin = new t_complex_boxBean();
						bin.LoadData(dis);
						list.Add(bin);
						map.Add(bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_complex_boxBean).Name);
				}
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_complex_boxBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_complex_boxBean).Name + ".bytes");
		}
	}
}
