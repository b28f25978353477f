/*
 * Decodes the t_skytokenBean table supplied by ConfigManager into beans, held both as an ordered
 * list and as a map by t_id. loadDataFromBin resets and refills both, and GetBin reads from the
 * map.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_skytokenContainer : BaseContainer
	{
		private List<t_skytokenBean> list = new List<t_skytokenBean> ();

		private Dictionary<int, t_skytokenBean> map = new Dictionary<int, t_skytokenBean>();
 		public Type BinType = typeof (t_skytokenBean);

		public override IList getList ()
		{
			return list;
		}

		public override IDictionary getMap ()
		{
			return map;
		}
		
		public t_skytokenBean GetBin (int key)
		{
			// A hit returns the same bean instance that getList holds, so edits through either are
			// shared.
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > " + "t_skytokenBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_skytokenBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					while (di.Available () != 0) {
						t_skytokenBean bin = new t_skytokenBean ();
						bin.LoadData (di);
						list.Add (bin);
						map.Add (bin.t_id, bin);
					}
				} catch (Exception e) {
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_skytokenBean).Name);
				}
				di.Close ();
			} else {
				// Missing data logs the expected file name and leaves both collections empty,
				// since they were cleared above.
				Debuger.Err ("找不到配置数据：" + typeof(t_skytokenBean).Name + ".bytes");
			}
			
			ResManager.Singleton.ReturnObj (typeof(t_skytokenBean).Name + ".bytes");
		}

	}
}
