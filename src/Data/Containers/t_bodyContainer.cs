/*
 * Loads the t_bodyBean records from a binary config blob and keeps them two ways: in a list in
 * file order and in a map keyed by t_id. loadDataFromBin fills both collections. GetBin, getList
 * and getMap only read them, so they return empty results until a load has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_bodyContainer : BaseContainer {
		private List<t_bodyBean> list = new List<t_bodyBean>();
		private Dictionary<int, t_bodyBean> map = new Dictionary<int, t_bodyBean>();
		public Type BinType = typeof(t_bodyBean); 
		
		public t_bodyContainer() {
		}
		
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		public t_bodyBean GetBin(int key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_bodyBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			list.Clear();
			map.Clear();
			
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_bodyBean).Name);
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				try {
					while (dis.Available() != 0) {
						t_bodyBean bin = new t_bodyBean();
						bin.LoadData(dis);
						list.Add(bin);
						// Dictionary.Add throws on a repeated t_id, and the catch below then ends
						// the load, leaving that record in list but not in map.
						map.Add(bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_bodyBean).Name);
				}
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_bodyBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_bodyBean).Name + ".bytes");
		}
	}
}
