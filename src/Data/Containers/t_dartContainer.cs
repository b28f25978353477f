/*
 * Reads t_dartBean records from the binary config into a list kept in read order and a map keyed
 * by t_id. loadDataFromBin is the only writer; GetBin, getList and getMap read the same shared
 * collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_dartContainer : BaseContainer {
		private List<t_dartBean> list = new List<t_dartBean>();
		private Dictionary<int, t_dartBean> map = new Dictionary<int, t_dartBean>();
		public Type BinType = typeof(t_dartBean); 
		
		public t_dartContainer() {
		}
		
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		public t_dartBean GetBin(int key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_dartBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			list.Clear();
			map.Clear();
			
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_dartBean).Name);
			// Without bytes, the else branch logs and leaves both collections empty, but ReturnObj
			// below still runs.
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				try {
					while (dis.Available() != 0) {
						t_dartBean bin = new t_dartBean();
						bin.LoadData(dis);
						list.Add(bin);
						map.Add(bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_dartBean).Name);
				}
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_dartBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_dartBean).Name + ".bytes");
		}
	}
}
