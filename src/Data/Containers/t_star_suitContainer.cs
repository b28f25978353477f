/*
 * Reads the t_star_suitBean table from ConfigManager into beans held in a list in read order and a
 * map by t_star_id. loadDataFromBin fills them; GetBin then resolves a t_star_id or logs and
 * returns null.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_star_suitContainer : BaseContainer
	{
		private List<t_star_suitBean> list = new List<t_star_suitBean> ();

		private Dictionary<int, t_star_suitBean> map = new Dictionary<int, t_star_suitBean>();
 		public Type BinType = typeof (t_star_suitBean);

		public override IList getList ()
		{
			return list;
		}

		public override IDictionary getMap ()
		{
			return map;
		}
		
		public t_star_suitBean GetBin (int key)
		{
			// ContainsKey guards the indexer, which would otherwise throw KeyNotFoundException for
			// an unknown key.
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > " + "t_star_suitBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_star_suitBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					while (di.Available () != 0) {
						t_star_suitBean bin = new t_star_suitBean ();
						bin.LoadData (di);
						list.Add (bin);
						// Each bean is stored under t_star_id; a repeat of that value throws and
						// ends the load.
						map.Add (bin.t_star_id, bin);
					}
				} catch (Exception e) {
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_star_suitBean).Name);
				}
				// Close runs after the try/catch, so it is reached on success and after a decoding
				// error.
				di.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_star_suitBean).Name + ".bytes");
			}
			
			ResManager.Singleton.ReturnObj (typeof(t_star_suitBean).Name + ".bytes");
		}

	}
}
