/*
 * Holds the t_collectionBean records read from the binary config, in a list in file order and a
 * map keyed by t_id. A single loadDataFromBin call fills both; GetBin, getList and getMap only
 * read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_collectionContainer : BaseContainer {
		private List<t_collectionBean> list = new List<t_collectionBean>();
		private Dictionary<int, t_collectionBean> map = new Dictionary<int, t_collectionBean>();
		public Type BinType = typeof(t_collectionBean); 
		
		public t_collectionContainer() {
		}
		
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		public t_collectionBean GetBin(int key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_collectionBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			list.Clear();
			map.Clear();
			
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_collectionBean).Name);
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				// The catch sits outside the loop, so if record four of ten fails to parse,
				// records one to three stay loaded and the rest are skipped.
				try {
					while (dis.Available() != 0) {
						t_collectionBean bin = new t_collectionBean();
						bin.LoadData(dis);
						list.Add(bin);
						map.Add(bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_collectionBean).Name);
				}
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_collectionBean).Name + ".bytes");
			}
			// Called whether or not bytes were found.
			ResManager.Singleton.ReturnObj(typeof(t_collectionBean).Name + ".bytes");
		}
	}
}
