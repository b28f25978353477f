/*
 * Loads the t_cdkey_rewardBean records from the config bytes and indexes them by their string
 * t_id, alongside a list kept in file order. loadDataFromBin must run before GetBin can find
 * anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_cdkey_rewardContainer : BaseContainer {
		private List<t_cdkey_rewardBean> list = new List<t_cdkey_rewardBean>();
		private Dictionary<string, t_cdkey_rewardBean> map = new Dictionary<string, t_cdkey_rewardBean>();
		public Type BinType = typeof(t_cdkey_rewardBean); 
		
		public t_cdkey_rewardContainer() {
		}
		
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		/// <summary>
		/// Keys are compared with the dictionary's default string comparison, which is ordinal, so
		/// case matters. A null key makes ContainsKey throw instead of logging.
		/// </summary>
		public t_cdkey_rewardBean GetBin(string key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_cdkey_rewardBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			list.Clear();
			map.Clear();
			
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_cdkey_rewardBean).Name);
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				try {
					while (dis.Available() != 0) {
						t_cdkey_rewardBean bin = new t_cdkey_rewardBean();
						bin.LoadData(dis);
						list.Add(bin);
						map.Add(bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_cdkey_rewardBean).Name);
				}
				// Close runs whether the loop finished or the catch fired, since the catch does
				// not rethrow.
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_cdkey_rewardBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_cdkey_rewardBean).Name + ".bytes");
		}
	}
}
