/*
 * Builds the t_spawerBean table from bytes provided by ConfigManager, keeping each decoded bean in
 * a list and in a map under t_id. Lookups through GetBin depend on loadDataFromBin having run.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_spawerContainer : BaseContainer
	{
		private List<t_spawerBean> list = new List<t_spawerBean> ();

		private Dictionary<int, t_spawerBean> map = new Dictionary<int, t_spawerBean>();
 		public Type BinType = typeof (t_spawerBean);

		public override IList getList ()
		{
			return list;
		}

		public override IDictionary getMap ()
		{
			return map;
		}
		
		public t_spawerBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > " + "t_spawerBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			// Reloading starts from empty collections, so rows from a previous load are dropped
			// rather than kept.
			list.Clear ();
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_spawerBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					while (di.Available () != 0) {
						t_spawerBean bin = new t_spawerBean ();
						bin.LoadData (di);
						list.Add (bin);
						// Add rejects a t_id already present, and the resulting exception stops
						// the load at that record.
						map.Add (bin.t_id, bin);
					}
				} catch (Exception e) {
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_spawerBean).Name);
				}
				di.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_spawerBean).Name + ".bytes");
			}
			
			// ReturnObj is called whether or not ConfigManager had data for the table.
			ResManager.Singleton.ReturnObj (typeof(t_spawerBean).Name + ".bytes");
		}

	}
}
