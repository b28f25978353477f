/*
 * Loads the t_skybook_unlockBean table via ConfigManager and DataInputStream into a list kept in
 * read order and a map by t_id. GetBin serves lookups from the map once loadDataFromBin has run,
 * returning null for unknown ids.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_skybook_unlockContainer : BaseContainer
	{
		private List<t_skybook_unlockBean> list = new List<t_skybook_unlockBean> ();

		private Dictionary<int, t_skybook_unlockBean> map = new Dictionary<int, t_skybook_unlockBean>();
 		public Type BinType = typeof (t_skybook_unlockBean);

		public override IList getList ()
		{
			return list;
		}

		public override IDictionary getMap ()
		{
			return map;
		}
		
		public t_skybook_unlockBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			// The log names the bean type and the requested id.
			UnityEngine.Debug.LogError ("can not find Bin > " + "t_skybook_unlockBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_skybook_unlockBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					while (di.Available () != 0) {
						t_skybook_unlockBean bin = new t_skybook_unlockBean ();
						bin.LoadData (di);
						list.Add (bin);
						// The list is filled before the map, so on a repeated t_id the row is in
						// the list but not the map: ids 1, 2, 2 give three list entries and two
						// map entries, and loading stops there.
						map.Add (bin.t_id, bin);
					}
				} catch (Exception e) {
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_skybook_unlockBean).Name);
				}
				di.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_skybook_unlockBean).Name + ".bytes");
			}
			
			ResManager.Singleton.ReturnObj (typeof(t_skybook_unlockBean).Name + ".bytes");
		}

	}
}
