/*
 * Keeps the t_guide_taskBean table in memory. loadDataFromBin decodes it from config bytes into a
 * list and an id map, and GetBin, getList and getMap read from those.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
namespace Data.Containers
{
	/// <summary>
	///引导任务条件
	/// </summary>
	public class t_guide_taskContainer : BaseContainer
	{
		private List<t_guide_taskBean> list = new List<t_guide_taskBean>();
 		private Dictionary<int,t_guide_taskBean> map = new Dictionary<int,t_guide_taskBean>();
 		public Type BinType = typeof(t_guide_taskBean);
	
 		/// <summary>
 		/// getList and getMap hand out the container's own collections, which every caller shares
 		/// and each reload empties at its start.
 		/// </summary>
 		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
 		
 		public t_guide_taskBean GetBin(int key){
			if(map.ContainsKey(key))
				return map[key];
			UnityEngine.Debug.LogError("can not find Bin > t_guide_taskBean, id > " + key);
			return null;
		}
 		
 		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_guide_taskBean).Name);
			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream (bytes);
				try {
					while(stream.Available()!=0){
						t_guide_taskBean bin = new t_guide_taskBean();
						bin.LoadData(stream);
						list.Add(bin);
						// The map is filled in step with the list, so after a clean load both hold
						// the same records, one per t_id.
						map.Add(bin.t_id,bin);
					}
				}
				catch(Exception e) {
					Debuger.Err ("import data error: " + e, typeof (t_guide_taskBean).Name);
				}
				stream.Close ();
			} else
				Debuger.Err ("找不到配置数据：" + typeof (t_guide_taskBean).Name + ".bytes");
            ResManager.Singleton.ReturnObj(typeof (t_guide_taskBean).Name + ".bytes");
		}
	}
}
