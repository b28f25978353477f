/*
 * Holds t_guildBean configuration rows, read from binary data into a list and a t_id map. Call
 * loadDataFromBin first, since both start empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
namespace Data.Containers
{
	/// <summary>
	///公会
	/// </summary>
	public class t_guildContainer : BaseContainer
	{
		private List<t_guildBean> list = new List<t_guildBean>();
 		private Dictionary<int,t_guildBean> map = new Dictionary<int,t_guildBean>();
 		public Type BinType = typeof(t_guildBean);
	
 		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
 		
 		/// <summary>
 		/// For example, if the loaded rows have t_id 1 and 2, GetBin(2) returns the row with t_id
 		/// 2, and GetBin(3) logs an error and returns null.
 		/// </summary>
 		public t_guildBean GetBin(int key){
			if(map.ContainsKey(key))
				return map[key];
			UnityEngine.Debug.LogError("can not find Bin > t_guildBean, id > " + key);
			return null;
		}
 		
 		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_guildBean).Name);
			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream (bytes);
				try {
					while(stream.Available()!=0){
						// A fresh bean is made on each pass because the same instance is stored in
						// both collections.
						t_guildBean bin = new t_guildBean();
						bin.LoadData(stream);
						list.Add(bin);
						map.Add(bin.t_id,bin);
					}
				}
				catch(Exception e) {
					Debuger.Err ("import data error: " + e, typeof (t_guildBean).Name);
				}
				stream.Close ();
			} else
				Debuger.Err ("找不到配置数据：" + typeof (t_guildBean).Name + ".bytes");
            ResManager.Singleton.ReturnObj(typeof (t_guildBean).Name + ".bytes");
		}
	}
}
