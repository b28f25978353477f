/*
 * Reads the t_skytowerBean table from ConfigManager into beans stored in a list in read order and
 * in a map by t_id. loadDataFromBin must precede lookups. Each call starts from empty collections.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_skytowerContainer : BaseContainer
	{
		private List<t_skytowerBean> list = new List<t_skytowerBean> ();

		private Dictionary<int, t_skytowerBean> map = new Dictionary<int, t_skytowerBean>();
 		public Type BinType = typeof (t_skytowerBean);

		public override IList getList ()
		{
			return list;
		}

		public override IDictionary getMap ()
		{
			return map;
		}
		
		public t_skytowerBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > " + "t_skytowerBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			// Both collections are cleared together so the list and the map describe the same
			// load.
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_skytowerBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					while (di.Available () != 0) {
						t_skytowerBean bin = new t_skytowerBean ();
						bin.LoadData (di);
						list.Add (bin);
						map.Add (bin.t_id, bin);
					}
				} catch (Exception e) {
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_skytowerBean).Name);
				}
				// The stream is closed once decoding is over, after any exception has been caught
				// and logged.
				di.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_skytowerBean).Name + ".bytes");
			}
			
			// The resource name handed back is the bean type name plus ".bytes".
			ResManager.Singleton.ReturnObj (typeof(t_skytowerBean).Name + ".bytes");
		}

	}
}
