/*
 * Loads the t_skill_showBean table through ConfigManager and DataInputStream, keeping rows both in
 * read order and by t_effect_id. Lookups through GetBin return null until loadDataFromBin has
 * filled the collections.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_skill_showContainer : BaseContainer
	{
		private List<t_skill_showBean> list = new List<t_skill_showBean> ();

		private Dictionary<int, t_skill_showBean> map = new Dictionary<int, t_skill_showBean>();
 		public Type BinType = typeof (t_skill_showBean);

		public override IList getList ()
		{
			return list;
		}

		public override IDictionary getMap ()
		{
			return map;
		}
		
		public t_skill_showBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > " + "t_skill_showBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			// Clearing first lets a reload replace the rows; without it a second load would throw
			// on the first key already present.
			list.Clear ();
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_skill_showBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					while (di.Available () != 0) {
						t_skill_showBean bin = new t_skill_showBean ();
						bin.LoadData (di);
						list.Add (bin);
						map.Add (bin.t_effect_id, bin);
					}
				} catch (Exception e) {
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_skill_showBean).Name);
				}
				di.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_skill_showBean).Name + ".bytes");
			}
			
			// ReturnObj runs on both the found and the missing branch, passing the table name with
			// ".bytes" appended.
			ResManager.Singleton.ReturnObj (typeof(t_skill_showBean).Name + ".bytes");
		}

	}
}
