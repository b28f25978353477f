/*
 * Builds the t_code_languageBean table from binary config, keyed by t_code_id rather than t_id,
 * with a parallel list in file order. loadDataFromBin resets and refills both collections, and
 * GetBin returns a single entry by code id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_code_languageContainer : BaseContainer {
		private List<t_code_languageBean> list = new List<t_code_languageBean>();
		private Dictionary<int, t_code_languageBean> map = new Dictionary<int, t_code_languageBean>();
		public Type BinType = typeof(t_code_languageBean); 
		
		public t_code_languageContainer() {
		}
		
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		public t_code_languageBean GetBin(int key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_code_languageBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			list.Clear();
			map.Clear();
			
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_code_languageBean).Name);
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				try {
					while (dis.Available() != 0) {
						t_code_languageBean bin = new t_code_languageBean();
						bin.LoadData(dis);
						list.Add(bin);
						// Two records that share a t_code_id make Add throw; the catch ends the
						// load there, with that record in list only.
						map.Add(bin.t_code_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_code_languageBean).Name);
				}
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_code_languageBean).Name + ".bytes");
			}
			// The name passed here has the .bytes extension, unlike the bare type name given to
			// GetData above.
			ResManager.Singleton.ReturnObj(typeof(t_code_languageBean).Name + ".bytes");
		}
	}
}
