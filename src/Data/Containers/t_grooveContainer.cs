/*
 * Keeps the t_grooveBean config table in memory. loadDataFromBin fills it from binary data, and it
 * is served by t_id through GetBin or in bulk through getList and getMap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
namespace Data.Containers
{
	/// <summary>
	///显示坐标
	/// </summary>
	public class t_grooveContainer : BaseContainer
	{
		private List<t_grooveBean> list = new List<t_grooveBean>();
 		private Dictionary<int,t_grooveBean> map = new Dictionary<int,t_grooveBean>();
 		public Type BinType = typeof(t_grooveBean);
	
 		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
 		
 		public t_grooveBean GetBin(int key){
			if(map.ContainsKey(key))
				return map[key];
			UnityEngine.Debug.LogError("can not find Bin > t_grooveBean, id > " + key);
			return null;
		}
 		
 		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			// A null result means no data exists for this table. The else branch logs it, and the
			// collections stay empty.
			byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_grooveBean).Name);
			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream (bytes);
				try {
					while(stream.Available()!=0){
						t_grooveBean bin = new t_grooveBean();
						bin.LoadData(stream);
						list.Add(bin);
						map.Add(bin.t_id,bin);
					}
				}
				catch(Exception e) {
					Debuger.Err ("import data error: " + e, typeof (t_grooveBean).Name);
				}
				stream.Close ();
			} else
				Debuger.Err ("找不到配置数据：" + typeof (t_grooveBean).Name + ".bytes");
            // Runs whether the bytes were found, loaded fully, or failed partway.
            ResManager.Singleton.ReturnObj(typeof (t_grooveBean).Name + ".bytes");
		}
	}
}
