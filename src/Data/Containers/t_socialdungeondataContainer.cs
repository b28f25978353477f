/*
 * Fills a t_socialdungeondataBean table from ConfigManager bytes, decoding records in sequence and
 * storing each bean in a list and a map by t_id. GetBin, getList and getMap expose what the last
 * loadDataFromBin produced.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_socialdungeondataContainer : BaseContainer
	{
		private List<t_socialdungeondataBean> list = new List<t_socialdungeondataBean> ();

		private Dictionary<int, t_socialdungeondataBean> map = new Dictionary<int, t_socialdungeondataBean>();
 		public Type BinType = typeof (t_socialdungeondataBean);

		public override IList getList ()
		{
			return list;
		}

		public override IDictionary getMap ()
		{
			// Through the non-generic IDictionary, lookups take object keys, which must be int
			// values to match the stored t_id keys.
			return map;
		}
		
		public t_socialdungeondataBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > " + "t_socialdungeondataBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_socialdungeondataBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					while (di.Available () != 0) {
						t_socialdungeondataBean bin = new t_socialdungeondataBean ();
						bin.LoadData (di);
						list.Add (bin);
						// A repeated t_id makes Add throw, so every record after it is skipped and
						// only the rows before it remain.
						map.Add (bin.t_id, bin);
					}
				} catch (Exception e) {
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_socialdungeondataBean).Name);
				}
				di.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_socialdungeondataBean).Name + ".bytes");
			}
			
			ResManager.Singleton.ReturnObj (typeof(t_socialdungeondataBean).Name + ".bytes");
		}

	}
}
