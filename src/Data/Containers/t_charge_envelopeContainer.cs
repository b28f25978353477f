/*
 * Keeps the t_charge_envelopeBean table from the binary config in memory, as a list in file order
 * and a map from t_id to record. A load replaces earlier contents, and GetBin logs and returns
 * null on a miss.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_charge_envelopeContainer : BaseContainer {
		private List<t_charge_envelopeBean> list = new List<t_charge_envelopeBean>();
		private Dictionary<int, t_charge_envelopeBean> map = new Dictionary<int, t_charge_envelopeBean>();
		public Type BinType = typeof(t_charge_envelopeBean); 
		
		public t_charge_envelopeContainer() {
		}
		
		/// <summary>
		/// Both getters hand out the fields themselves, typed as the non-generic IList and
		/// IDictionary.
		/// </summary>
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		public t_charge_envelopeBean GetBin(int key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_charge_envelopeBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			list.Clear();
			map.Clear();
			
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_charge_envelopeBean).Name);
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				try {
					while (dis.Available() != 0) {
						t_charge_envelopeBean bin = new t_charge_envelopeBean();
						bin.LoadData(dis);
						// The record goes into list before map, so if map.Add throws on a repeated
						// t_id, the list holds one record more than the map.
						list.Add(bin);
						map.Add(bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_charge_envelopeBean).Name);
				}
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_charge_envelopeBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_charge_envelopeBean).Name + ".bytes");
		}
	}
}
