/*
 * Reads t_chat_bubbleBean entries from config bytes looked up by the type's name and indexes them
 * by t_id. GetBin, getList and getMap depend on an earlier loadDataFromBin call; before it they
 * see nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Data.Beans;

namespace Data.Containers {
	public class t_chat_bubbleContainer : BaseContainer {
		private List<t_chat_bubbleBean> list = new List<t_chat_bubbleBean>();
		private Dictionary<int, t_chat_bubbleBean> map = new Dictionary<int, t_chat_bubbleBean>();
		public Type BinType = typeof(t_chat_bubbleBean); 
		
		public t_chat_bubbleContainer() {
		}
		
		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
		
		public t_chat_bubbleBean GetBin(int key){		
			if( map.ContainsKey(key))
				return map[key];
				
			Debug.LogError("can not find Bin > t_chat_bubbleBean, id > " + key);
			return null;
		}

		public void loadDataFromBin() {
			// Clearing first means a second load does not append duplicates or trip map.Add on ids
			// already present.
			list.Clear();
			map.Clear();
			
			byte[] fbytes = ConfigManager.Singleton.GetData(typeof(t_chat_bubbleBean).Name);
			if (fbytes != null) {
				DataInputStream dis = new DataInputStream(fbytes);
				try {
					while (dis.Available() != 0) {
						t_chat_bubbleBean bin = new t_chat_bubbleBean();
						bin.LoadData(dis);
						list.Add(bin);
						map.Add(bin.t_id, bin);
					}
				} catch (Exception ex) {
					// Errors are logged and swallowed, so the caller cannot tell a partial load
					// from a full one.
					Debuger.Err("import data error: " + ex.ToString(), typeof(t_chat_bubbleBean).Name);
				}
				dis.Close();                        
			} else {
				Debuger.Err("找不到配置数据：" + typeof(t_chat_bubbleBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_chat_bubbleBean).Name + ".bytes");
		}
	}
}
