/*
 * Reads the t_hang_shopBean table from config bytes into a list in file order and a map by t_id.
 * Each loadDataFromBin call rebuilds both, and GetBin and the base getters serve them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
namespace Data.Containers
{
	/// <summary>
	///挂机商店
	/// </summary>
	public class t_hang_shopContainer : BaseContainer
	{
		private List<t_hang_shopBean> list = new List<t_hang_shopBean>();
 		private Dictionary<int,t_hang_shopBean> map = new Dictionary<int,t_hang_shopBean>();
 		public Type BinType = typeof(t_hang_shopBean);
	
 		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
 		
 		public t_hang_shopBean GetBin(int key){
			if(map.ContainsKey(key))
				return map[key];
			UnityEngine.Debug.LogError("can not find Bin > t_hang_shopBean, id > " + key);
			return null;
		}
 		
 		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_hang_shopBean).Name);
			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream (bytes);
				try {
					// Each pass consumes one record, and the loop ends when Available returns 0,
					// so the blob must hold whole records back to back.
					while(stream.Available()!=0){
						t_hang_shopBean bin = new t_hang_shopBean();
						bin.LoadData(stream);
						list.Add(bin);
						map.Add(bin.t_id,bin);
					}
				}
				catch(Exception e) {
					// The error is logged with the exception text and table name, and the method
					// itself still returns normally.
					Debuger.Err ("import data error: " + e, typeof (t_hang_shopBean).Name);
				}
				stream.Close ();
			} else
				Debuger.Err ("找不到配置数据：" + typeof (t_hang_shopBean).Name + ".bytes");
            ResManager.Singleton.ReturnObj(typeof (t_hang_shopBean).Name + ".bytes");
		}
	}
}
