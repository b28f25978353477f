/*
 * Reads t_mapBean records from binary config data into a list in read order and a dictionary keyed
 * by t_id, and serves GetBin lookups from that dictionary after loadDataFromBin has filled it.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_mapContainer: BaseContainer
	{
		private List<t_mapBean> list = new List<t_mapBean>();
		private Dictionary<int, t_mapBean> map = new Dictionary<int, t_mapBean>();
		public Type BinType = typeof(t_mapBean);

		public t_mapContainer ()
		{
		}

		public override System.Collections.IList getList ()
		{
			// Returns the list instance itself; because loading clears and refills this same
			// instance, a caller holding it sees each reload.
			return list;
		}

		public override System.Collections.IDictionary getMap ()
		{
			return map;
		}

		public t_mapBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > t_mapBean, id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();

			byte[] data = ConfigManager.Singleton.GetData (typeof(t_mapBean).Name);
			if (data != null) {
				DataInputStream stream = new DataInputStream (data);
				try {
					// Each LoadData call reads one record, and the loop ends when no bytes remain;
					// records with ids 5, 7 and 9 stay in that order, and GetBin(8) returns null.
					while (stream.Available () != 0) {
						t_mapBean bin = new t_mapBean ();
						bin.LoadData (stream);
						list.Add (bin);
						map.Add (bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_mapBean).Name);
				}
				stream.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_mapBean).Name + ".bytes");
			}


			ResManager.Singleton.ReturnObj (typeof(t_mapBean).Name + ".bytes");
		}
	}
}
