/*
 * Builds the t_skinBean table from bytes held by ConfigManager, storing each decoded bean in a
 * list and in a map keyed by t_skin_id. Call loadDataFromBin first; GetBin then resolves an id to
 * its bean or logs and returns null.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_skinContainer : BaseContainer
	{
		private List<t_skinBean> list = new List<t_skinBean> ();

		private Dictionary<int, t_skinBean> map = new Dictionary<int, t_skinBean>();
 		public Type BinType = typeof (t_skinBean);

		public override IList getList ()
		{
			// Returns the container's own list, so changes a caller makes alter the stored rows.
			return list;
		}

		public override IDictionary getMap ()
		{
			return map;
		}
		
		public t_skinBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > " + "t_skinBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_skinBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					while (di.Available () != 0) {
						t_skinBean bin = new t_skinBean ();
						bin.LoadData (di);
						list.Add (bin);
						// A repeated t_skin_id makes Add throw, and loading stops at that record.
						map.Add (bin.t_skin_id, bin);
					}
				} catch (Exception e) {
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_skinBean).Name);
				}
				di.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_skinBean).Name + ".bytes");
			}
			
			ResManager.Singleton.ReturnObj (typeof(t_skinBean).Name + ".bytes");
		}

	}
}
