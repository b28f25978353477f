/*
 * Decodes the t_soundBean table from ConfigManager bytes into beans, listed in read order and
 * mapped by t_id. loadDataFromBin fills both collections, and GetBin answers from the map
 * afterwards.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_soundContainer : BaseContainer
	{
		private List<t_soundBean> list = new List<t_soundBean> ();

		private Dictionary<int, t_soundBean> map = new Dictionary<int, t_soundBean>();
 		public Type BinType = typeof (t_soundBean);

		public override IList getList ()
		{
			return list;
		}

		public override IDictionary getMap ()
		{
			return map;
		}
		
		public t_soundBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			// The message carries the missing id, so a bad reference can be traced to its key.
			UnityEngine.Debug.LogError ("can not find Bin > " + "t_soundBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_soundBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					// The loop relies on each LoadData consuming one whole record before
					// Available() is checked again.
					while (di.Available () != 0) {
						t_soundBean bin = new t_soundBean ();
						bin.LoadData (di);
						list.Add (bin);
						map.Add (bin.t_id, bin);
					}
				} catch (Exception e) {
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_soundBean).Name);
				}
				di.Close ();
			} else {
				// Without data both collections remain empty, and every GetBin call then logs and
				// returns null.
				Debuger.Err ("找不到配置数据：" + typeof(t_soundBean).Name + ".bytes");
			}
			
			ResManager.Singleton.ReturnObj (typeof(t_soundBean).Name + ".bytes");
		}

	}
}
