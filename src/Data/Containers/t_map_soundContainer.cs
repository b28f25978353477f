/*
 * Fills a list and a t_id-keyed dictionary with t_map_soundBean records read from binary config
 * data, and looks records up by id through GetBin once loadDataFromBin has run.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_map_soundContainer: BaseContainer
	{
		private List<t_map_soundBean> list = new List<t_map_soundBean>();
		private Dictionary<int, t_map_soundBean> map = new Dictionary<int, t_map_soundBean>();
		public Type BinType = typeof(t_map_soundBean);

		public t_map_soundContainer ()
		{
		}

		public override System.Collections.IList getList ()
		{
			return list;
		}

		public override System.Collections.IDictionary getMap ()
		{
			return map;
		}

		public t_map_soundBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			// Reached only when the key is absent, for example before any load, when the
			// dictionary is still empty; the caller then gets null.
			UnityEngine.Debug.LogError ("can not find Bin > t_map_soundBean, id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();

			byte[] data = ConfigManager.Singleton.GetData (typeof(t_map_soundBean).Name);
			if (data != null) {
				DataInputStream stream = new DataInputStream (data);
				try {
					while (stream.Available () != 0) {
						t_map_soundBean bin = new t_map_soundBean ();
						bin.LoadData (stream);
						list.Add (bin);
						// A repeated t_id makes Dictionary.Add throw, and the catch logs it and
						// stops reading; that record stays in the list but not in the dictionary,
						// and later records are skipped.
						map.Add (bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_map_soundBean).Name);
				}
				// Runs after the catch as well, so the stream is closed whether the read finished
				// or failed.
				stream.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_map_soundBean).Name + ".bytes");
			}


			ResManager.Singleton.ReturnObj (typeof(t_map_soundBean).Name + ".bytes");
		}
	}
}
