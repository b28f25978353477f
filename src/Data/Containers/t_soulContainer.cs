/*
 * Loads the t_soulBean table from ConfigManager into beans, kept in read order in a list and by
 * the string t_soul_level in a map. Unlike id-keyed tables, GetBin takes a string key.
 * loadDataFromBin must run first.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_soulContainer : BaseContainer
	{
		private List<t_soulBean> list = new List<t_soulBean> ();

		private Dictionary<string, t_soulBean> map = new Dictionary<string, t_soulBean>();
 		public Type BinType = typeof (t_soulBean);

		public override IList getList ()
		{
			return list;
		}

		public override IDictionary getMap ()
		{
			return map;
		}
		
		public t_soulBean GetBin (string key)
		{
			// A null key makes ContainsKey throw ArgumentNullException instead of reaching the log
			// below.
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > " + "t_soulBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_soulBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					while (di.Available () != 0) {
						t_soulBean bin = new t_soulBean ();
						bin.LoadData (di);
						list.Add (bin);
						// A null or repeated t_soul_level makes Add throw, ending the load through
						// the catch.
						map.Add (bin.t_soul_level, bin);
					}
				} catch (Exception e) {
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_soulBean).Name);
				}
				di.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_soulBean).Name + ".bytes");
			}
			
			ResManager.Singleton.ReturnObj (typeof(t_soulBean).Name + ".bytes");
		}

	}
}
