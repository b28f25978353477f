/*
 * Loads t_guardianBean records from binary config data into a list in read order and a map by
 * t_id, which GetBin uses. The collections are refilled only when loadDataFromBin is called again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
namespace Data.Containers
{
	/// <summary>
	///神兽表
	/// </summary>
	public class t_guardianContainer : BaseContainer
	{
		private List<t_guardianBean> list = new List<t_guardianBean>();
 		private Dictionary<int,t_guardianBean> map = new Dictionary<int,t_guardianBean>();
 		public Type BinType = typeof(t_guardianBean);
	
 		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
 		
 		public t_guardianBean GetBin(int key){
			if(map.ContainsKey(key))
				return map[key];
			UnityEngine.Debug.LogError("can not find Bin > t_guardianBean, id > " + key);
			return null;
		}
 		
 		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_guardianBean).Name);
			// When bytes are present, a stream is opened over them and read record by record until
			// Available reports zero.
			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream (bytes);
				try {
					while(stream.Available()!=0){
						t_guardianBean bin = new t_guardianBean();
						bin.LoadData(stream);
						list.Add(bin);
						map.Add(bin.t_id,bin);
					}
				}
				catch(Exception e) {
					Debuger.Err ("import data error: " + e, typeof (t_guardianBean).Name);
				}
				// Closed after the try/catch, so it happens both after a full read and after a
				// failed one.
				stream.Close ();
			} else
				Debuger.Err ("找不到配置数据：" + typeof (t_guardianBean).Name + ".bytes");
            ResManager.Singleton.ReturnObj(typeof (t_guardianBean).Name + ".bytes");
		}
	}
}
