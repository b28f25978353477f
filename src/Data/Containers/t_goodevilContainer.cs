/*
 * Decodes the t_goodevilBean records from config data and stores them twice, in a list and in a
 * map by t_id, so callers can either scan all rows or fetch one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
namespace Data.Containers
{
	/// <summary>
	///功德
	/// </summary>
	public class t_goodevilContainer : BaseContainer
	{
		private List<t_goodevilBean> list = new List<t_goodevilBean>();
 		private Dictionary<int,t_goodevilBean> map = new Dictionary<int,t_goodevilBean>();
 		public Type BinType = typeof(t_goodevilBean);
	
 		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
 		
 		public t_goodevilBean GetBin(int key){
			if(map.ContainsKey(key))
				return map[key];
			UnityEngine.Debug.LogError("can not find Bin > t_goodevilBean, id > " + key);
			return null;
		}
 		
 		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			// GetData is called with the bare type name, while the log message and ReturnObj use
			// that name with ".bytes" appended.
			byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_goodevilBean).Name);
			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream (bytes);
				try {
					while(stream.Available()!=0){
						t_goodevilBean bin = new t_goodevilBean();
						// LoadData advances the shared stream by one record. If it throws partway,
						// the half-read record is never added.
						bin.LoadData(stream);
						list.Add(bin);
						map.Add(bin.t_id,bin);
					}
				}
				catch(Exception e) {
					Debuger.Err ("import data error: " + e, typeof (t_goodevilBean).Name);
				}
				stream.Close ();
			} else
				Debuger.Err ("找不到配置数据：" + typeof (t_goodevilBean).Name + ".bytes");
            ResManager.Singleton.ReturnObj(typeof (t_goodevilBean).Name + ".bytes");
		}
	}
}
