/*
 * Reads the t_branch_taskBean records out of the config bytes named after that type and indexes
 * them by t_id. Each call to loadDataFromBin starts from empty collections, so a reload replaces
 * the old records rather than adding to them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_branch_taskContainer : BaseContainer {
		private List<t_branch_taskBean> list = new List<t_branch_taskBean>();
		private Dictionary<int, t_branch_taskBean> map = new Dictionary<int, t_branch_taskBean>();
		public Type BinType = typeof(t_branch_taskBean); 
		
		public t_branch_taskContainer() {
		}
		
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		/// <summary>
		/// Logs an error and returns null for an id that was not loaded, so callers must check the
		/// result before using it.
		/// </summary>
		public t_branch_taskBean GetBin(int key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_branch_taskBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			list.Clear();
			map.Clear();
			
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_branch_taskBean).Name);
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				try {
					while (dis.Available() != 0) {
						t_branch_taskBean bin = new t_branch_taskBean();
						bin.LoadData(dis);
						list.Add(bin);
						map.Add(bin.t_id, bin);
					}
				} catch (Exception ex) {
					// Records read before the failing one stay loaded: for example, if the third
					// of five records throws, list and map keep two.
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_branch_taskBean).Name);
				}
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_branch_taskBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_branch_taskBean).Name + ".bytes");
		}
	}
}
