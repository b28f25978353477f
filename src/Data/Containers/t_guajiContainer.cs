/*
 * Reads t_guajiBean rows from config bytes into a list and a t_id-keyed map. loadDataFromBin
 * rebuilds both, and GetBin returns one row or null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
namespace Data.Containers
{
	/// <summary>
	///挂机
	/// </summary>
	public class t_guajiContainer : BaseContainer
	{
		private List<t_guajiBean> list = new List<t_guajiBean>();
 		private Dictionary<int,t_guajiBean> map = new Dictionary<int,t_guajiBean>();
 		public Type BinType = typeof(t_guajiBean);
	
 		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
 		
 		public t_guajiBean GetBin(int key){
			// ContainsKey is checked first, so an unknown id is logged instead of raising
			// KeyNotFoundException from the indexer.
			if(map.ContainsKey(key))
				return map[key];
			UnityEngine.Debug.LogError("can not find Bin > t_guajiBean, id > " + key);
			return null;
		}
 		
 		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_guajiBean).Name);
			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream (bytes);
				try {
					while(stream.Available()!=0){
						t_guajiBean bin = new t_guajiBean();
						bin.LoadData(stream);
						list.Add(bin);
						map.Add(bin.t_id,bin);
					}
				}
				catch(Exception e) {
					// Catching here keeps a bad blob from escaping loadDataFromBin, and rows
					// decoded before the failure remain available.
					Debuger.Err ("import data error: " + e, typeof (t_guajiBean).Name);
				}
				stream.Close ();
			} else
				Debuger.Err ("找不到配置数据：" + typeof (t_guajiBean).Name + ".bytes");
            ResManager.Singleton.ReturnObj(typeof (t_guajiBean).Name + ".bytes");
		}
	}
}
