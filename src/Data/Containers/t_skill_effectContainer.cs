/*
 * Reads the t_skill_effectBean table from ConfigManager into beans and indexes them by
 * t_skill_effect_id. The list and the map share the same bean instances, filled together by
 * loadDataFromBin. GetBin only finds rows after a load has run.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_skill_effectContainer : BaseContainer
	{
		private List<t_skill_effectBean> list = new List<t_skill_effectBean> ();

		private Dictionary<int, t_skill_effectBean> map = new Dictionary<int, t_skill_effectBean>();
 		public Type BinType = typeof (t_skill_effectBean);

		public override IList getList ()
		{
			return list;
		}

		public override IDictionary getMap ()
		{
			return map;
		}
		
		public t_skill_effectBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > " + "t_skill_effectBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_skill_effectBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					// Records are read back to back from the one stream, so each LoadData call
					// starts where the previous one stopped.
					while (di.Available () != 0) {
						t_skill_effectBean bin = new t_skill_effectBean ();
						bin.LoadData (di);
						list.Add (bin);
						map.Add (bin.t_skill_effect_id, bin);
					}
				} catch (Exception e) {
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_skill_effectBean).Name);
				}
				// Close is reached whether the loop ended normally or through the catch.
				di.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_skill_effectBean).Name + ".bytes");
			}
			
			ResManager.Singleton.ReturnObj (typeof(t_skill_effectBean).Name + ".bytes");
		}

	}
}
