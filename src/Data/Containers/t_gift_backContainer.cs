/*
 * Reads t_gift_backBean records from a config blob into a list and an id-keyed map, which hold the
 * same records after a clean load. Callers query them through GetBin or the base-class getters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
namespace Data.Containers
{
	/// <summary>
	///礼包回馈
	/// </summary>
	public class t_gift_backContainer : BaseContainer
	{
		private List<t_gift_backBean> list = new List<t_gift_backBean>();
 		private Dictionary<int,t_gift_backBean> map = new Dictionary<int,t_gift_backBean>();
 		public Type BinType = typeof(t_gift_backBean);
	
 		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
 		
 		public t_gift_backBean GetBin(int key){
			if(map.ContainsKey(key))
				return map[key];
			UnityEngine.Debug.LogError("can not find Bin > t_gift_backBean, id > " + key);
			return null;
		}
 		
 		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_gift_backBean).Name);
			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream (bytes);
				try {
					while(stream.Available()!=0){
						t_gift_backBean bin = new t_gift_backBean();
						bin.LoadData(stream);
						list.Add(bin);
						// Dictionary.Add throws on a repeated t_id. The catch below then logs it
						// and loading stops there, leaving that record in the list but not in the
						// map.
						map.Add(bin.t_id,bin);
					}
				}
				catch(Exception e) {
					Debuger.Err ("import data error: " + e, typeof (t_gift_backBean).Name);
				}
				stream.Close ();
			} else
				Debuger.Err ("找不到配置数据：" + typeof (t_gift_backBean).Name + ".bytes");
            ResManager.Singleton.ReturnObj(typeof (t_gift_backBean).Name + ".bytes");
		}
	}
}
