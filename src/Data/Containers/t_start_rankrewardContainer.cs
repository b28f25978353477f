/*
 * Decodes the t_start_rankrewardBean table from ConfigManager bytes, storing each bean in a list
 * in read order and in a map under t_id. loadDataFromBin must be called before GetBin, which logs
 * and returns null for an id with no row.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_start_rankrewardContainer : BaseContainer
	{
		private List<t_start_rankrewardBean> list = new List<t_start_rankrewardBean> ();

		private Dictionary<int, t_start_rankrewardBean> map = new Dictionary<int, t_start_rankrewardBean>();
 		public Type BinType = typeof (t_start_rankrewardBean);

		public override IList getList ()
		{
			return list;
		}

		public override IDictionary getMap ()
		{
			return map;
		}
		
		public t_start_rankrewardBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			// The null return is the only failure signal a caller receives; the log entry is
			// separate.
			UnityEngine.Debug.LogError ("can not find Bin > " + "t_start_rankrewardBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_start_rankrewardBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					while (di.Available () != 0) {
						t_start_rankrewardBean bin = new t_start_rankrewardBean ();
						bin.LoadData (di);
						list.Add (bin);
						// Rows are added to the list before the map, so ids 3, 7, 3 leave three
						// list entries, two map entries, and no further records read.
						map.Add (bin.t_id, bin);
					}
				} catch (Exception e) {
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_start_rankrewardBean).Name);
				}
				di.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_start_rankrewardBean).Name + ".bytes");
			}
			
			// The table's resource is handed back through ResManager under the bean type name with
			// ".bytes" appended.
			ResManager.Singleton.ReturnObj (typeof(t_start_rankrewardBean).Name + ".bytes");
		}

	}
}
