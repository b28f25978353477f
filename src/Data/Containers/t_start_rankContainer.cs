/*
 * Loads the t_start_rankBean table through ConfigManager and DataInputStream into a list in read
 * order and a map by t_id. Call loadDataFromBin before reading; afterwards GetBin and the
 * accessors share the same bean instances.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_start_rankContainer : BaseContainer
	{
		private List<t_start_rankBean> list = new List<t_start_rankBean> ();

		private Dictionary<int, t_start_rankBean> map = new Dictionary<int, t_start_rankBean>();
 		public Type BinType = typeof (t_start_rankBean);

		public override IList getList ()
		{
			// The returned list holds beans in the order their records appear in the data.
			return list;
		}

		public override IDictionary getMap ()
		{
			return map;
		}
		
		public t_start_rankBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > " + "t_start_rankBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_start_rankBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					while (di.Available () != 0) {
						t_start_rankBean bin = new t_start_rankBean ();
						// LoadData fills the new bean from the stream's current position and
						// advances it past that record.
						bin.LoadData (di);
						list.Add (bin);
						map.Add (bin.t_id, bin);
					}
				} catch (Exception e) {
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_start_rankBean).Name);
				}
				// The stream is closed even when decoding stopped early through the catch.
				di.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_start_rankBean).Name + ".bytes");
			}
			
			ResManager.Singleton.ReturnObj (typeof(t_start_rankBean).Name + ".bytes");
		}

	}
}
