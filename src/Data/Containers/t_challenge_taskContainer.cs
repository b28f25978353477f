/*
 * Turns the t_challenge_taskBean config bytes into objects, kept both in read order and in a map
 * keyed by t_id. loadDataFromBin clears both, reads the records, then hands the bytes' resource
 * back through ResManager. GetBin and the two getters read the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_challenge_taskContainer : BaseContainer {
		private List<t_challenge_taskBean> list = new List<t_challenge_taskBean>();
		private Dictionary<int, t_challenge_taskBean> map = new Dictionary<int, t_challenge_taskBean>();
		public Type BinType = typeof(t_challenge_taskBean); 
		
		public t_challenge_taskContainer() {
		}
		
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		public t_challenge_taskBean GetBin(int key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_challenge_taskBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			list.Clear();
			map.Clear();
			
			// A null result means there is no data under that name; the else branch only logs,
			// leaving both collections empty.
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_challenge_taskBean).Name);
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				try {
					while (dis.Available() != 0) {
						t_challenge_taskBean bin = new t_challenge_taskBean();
						bin.LoadData(dis);
						list.Add(bin);
						map.Add(bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_challenge_taskBean).Name);
				}
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_challenge_taskBean).Name + ".bytes");
			}
			// Runs on both branches, so the resource is returned even when no bytes were found.
			ResManager.Singleton.ReturnObj(typeof(t_challenge_taskBean).Name + ".bytes");
		}
	}
}
