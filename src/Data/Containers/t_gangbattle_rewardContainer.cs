/*
 * Loads one table of records from a binary config blob and keeps each record twice: in a list in
 * load order, and in a map by its t_id. loadDataFromBin must run before GetBin, getList or getMap
 * return anything, because the collections start empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
namespace Data.Containers
{
	/// <summary>
	///非匿名奖励
	/// </summary>
	public class t_gangbattle_rewardContainer : BaseContainer
	{
		private List<t_gangbattle_rewardBean> list = new List<t_gangbattle_rewardBean>();
 		private Dictionary<int,t_gangbattle_rewardBean> map = new Dictionary<int,t_gangbattle_rewardBean>();
 		public Type BinType = typeof(t_gangbattle_rewardBean);
	
 		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
 		
 		/// <summary>
 		/// Returns the record with this id. If the id is absent, it logs an error and returns null,
 		/// so callers must check for null.
 		/// </summary>
 		public t_gangbattle_rewardBean GetBin(int key){
			if(map.ContainsKey(key))
				return map[key];
			UnityEngine.Debug.LogError("can not find Bin > t_gangbattle_rewardBean, id > " + key);
			return null;
		}
 		
 		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_gangbattle_rewardBean).Name);
			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream (bytes);
				try {
					while(stream.Available()!=0){
						t_gangbattle_rewardBean bin = new t_gangbattle_rewardBean();
						bin.LoadData(stream);
						list.Add(bin);
						map.Add(bin.t_id,bin);
					}
				}
				catch(Exception e) {
					Debuger.Err ("import data error: " + e, typeof (t_gangbattle_rewardBean).Name);
				}
				stream.Close ();
			} else
				Debuger.Err ("找不到配置数据：" + typeof (t_gangbattle_rewardBean).Name + ".bytes");
            ResManager.Singleton.ReturnObj(typeof (t_gangbattle_rewardBean).Name + ".bytes");
		}
	}
}
