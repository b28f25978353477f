/*
 * Builds an in-memory table of t_giftBean records from config bytes. The records go into a list
 * for iteration and a dictionary for lookup by t_id. loadDataFromBin fills both together, and
 * getList, getMap and GetBin read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
namespace Data.Containers
{
	/// <summary>
	///礼包
	/// </summary>
	public class t_giftContainer : BaseContainer
	{
		private List<t_giftBean> list = new List<t_giftBean>();
 		private Dictionary<int,t_giftBean> map = new Dictionary<int,t_giftBean>();
 		public Type BinType = typeof(t_giftBean);
	
 		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
 		
 		public t_giftBean GetBin(int key){
			if(map.ContainsKey(key))
				return map[key];
			UnityEngine.Debug.LogError("can not find Bin > t_giftBean, id > " + key);
			return null;
		}
 		
 		/// <summary>
 		/// Both collections are cleared first, so a reload replaces the table instead of appending
 		/// to it, and the table stays empty if the bytes are missing.
 		/// </summary>
 		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_giftBean).Name);
			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream (bytes);
				try {
					// Each pass reads one record, and reading stops when the stream reports zero
					// bytes left.
					while(stream.Available()!=0){
						t_giftBean bin = new t_giftBean();
						bin.LoadData(stream);
						list.Add(bin);
						map.Add(bin.t_id,bin);
					}
				}
				catch(Exception e) {
					Debuger.Err ("import data error: " + e, typeof (t_giftBean).Name);
				}
				stream.Close ();
			} else
				Debuger.Err ("找不到配置数据：" + typeof (t_giftBean).Name + ".bytes");
            ResManager.Singleton.ReturnObj(typeof (t_giftBean).Name + ".bytes");
		}
	}
}
