/*
 * Reads t_mission_buttonBean records from binary config data into a list in read order and a
 * dictionary keyed by t_id; GetBin returns a record by id, or null after logging an error.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_mission_buttonContainer: BaseContainer
	{
		private List<t_mission_buttonBean> list = new List<t_mission_buttonBean>();
		private Dictionary<int, t_mission_buttonBean> map = new Dictionary<int, t_mission_buttonBean>();
		public Type BinType = typeof(t_mission_buttonBean);

		public t_mission_buttonContainer ()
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

		/// <summary>
		/// Lookup takes two dictionary reads: ContainsKey first, then the indexer, which cannot
		/// throw because the key is known to be present.
		/// </summary>
		public t_mission_buttonBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > t_mission_buttonBean, id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();

			// The data is requested by the bean type name; a null result takes the else branch,
			// which logs the missing .bytes file and leaves both collections empty.
			byte[] data = ConfigManager.Singleton.GetData (typeof(t_mission_buttonBean).Name);
			if (data != null) {
				DataInputStream stream = new DataInputStream (data);
				try {
					while (stream.Available () != 0) {
						t_mission_buttonBean bin = new t_mission_buttonBean ();
						bin.LoadData (stream);
						list.Add (bin);
						map.Add (bin.t_id, bin);
					}
				} catch (Exception ex) {
					// Any exception from reading or adding is logged here, and the records loaded
					// before it remain in the collections.
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_mission_buttonBean).Name);
				}
				stream.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_mission_buttonBean).Name + ".bytes");
			}


			ResManager.Singleton.ReturnObj (typeof(t_mission_buttonBean).Name + ".bytes");
		}
	}
}
