/*
 * Decodes the t_skill_btnBean table from bytes supplied by ConfigManager, one bean per record.
 * Each bean is kept in file order in the list and also in the map under its t_type_id.
 * loadDataFromBin must run before GetBin, getList or getMap return any rows.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_skill_btnContainer : BaseContainer
	{
		private List<t_skill_btnBean> list = new List<t_skill_btnBean> ();

		private Dictionary<int, t_skill_btnBean> map = new Dictionary<int, t_skill_btnBean>();
 		public Type BinType = typeof (t_skill_btnBean);

		public override IList getList ()
		{
			return list;
		}

		public override IDictionary getMap ()
		{
			return map;
		}
		
		public t_skill_btnBean GetBin (int key)
		{
			// A missing key logs an error and returns null, so callers must check the result
			// before using it.
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > " + "t_skill_btnBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_skill_btnBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					while (di.Available () != 0) {
						t_skill_btnBean bin = new t_skill_btnBean ();
						bin.LoadData (di);
						list.Add (bin);
						// Dictionary.Add throws on a repeated t_type_id, which ends the loop
						// through the catch below.
						map.Add (bin.t_type_id, bin);
					}
				} catch (Exception e) {
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_skill_btnBean).Name);
				}
				di.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_skill_btnBean).Name + ".bytes");
			}
			
			ResManager.Singleton.ReturnObj (typeof(t_skill_btnBean).Name + ".bytes");
		}

	}
}
