/*
 * Holds the t_globalBean table. loadDataFromBin decodes every record from the config bytes, and
 * the results are exposed as a list in file order, a map keyed by t_id, and a single-record
 * lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
namespace Data.Containers
{
	/// <summary>
	///全局表
	/// </summary>
	public class t_globalContainer : BaseContainer
	{
		private List<t_globalBean> list = new List<t_globalBean>();
 		private Dictionary<int,t_globalBean> map = new Dictionary<int,t_globalBean>();
 		public Type BinType = typeof(t_globalBean);
	
 		/// <summary>
 		/// Returns the live list itself, not a copy, so changes a caller makes show up in later
 		/// reads and are wiped by the next load.
 		/// </summary>
 		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
 		
 		public t_globalBean GetBin(int key){
			if(map.ContainsKey(key))
				return map[key];
			UnityEngine.Debug.LogError("can not find Bin > t_globalBean, id > " + key);
			return null;
		}
 		
 		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_globalBean).Name);
			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream (bytes);
				try {
					while(stream.Available()!=0){
						t_globalBean bin = new t_globalBean();
						bin.LoadData(stream);
						list.Add(bin);
						map.Add(bin.t_id,bin);
					}
				}
				catch(Exception e) {
					Debuger.Err ("import data error: " + e, typeof (t_globalBean).Name);
				}
				stream.Close ();
			} else
				Debuger.Err ("找不到配置数据：" + typeof (t_globalBean).Name + ".bytes");
            ResManager.Singleton.ReturnObj(typeof (t_globalBean).Name + ".bytes");
		}
	}
}
