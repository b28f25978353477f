/*
 * Reads t_npc_funcBean records from binary config data into a list in read order and a dictionary
 * keyed by t_id; GetBin returns a record by id, or null after logging an error.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_npc_funcContainer: BaseContainer
	{
		/// <summary>
		/// The list and dictionary hold the same record objects, the list in read order and the
		/// dictionary by t_id.
		/// </summary>
		private List<t_npc_funcBean> list = new List<t_npc_funcBean>();
		private Dictionary<int, t_npc_funcBean> map = new Dictionary<int, t_npc_funcBean>();
		public Type BinType = typeof(t_npc_funcBean);

		public t_npc_funcContainer ()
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

		public t_npc_funcBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > t_npc_funcBean, id > " + key);
			return null;
		}

		/// <summary>
		/// Clears both collections, then reads records until the stream is empty.
		/// </summary>
		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();

			byte[] data = ConfigManager.Singleton.GetData (typeof(t_npc_funcBean).Name);
			if (data != null) {
				DataInputStream stream = new DataInputStream (data);
				try {
					// Each pass reads exactly one record's bytes, so ten records fill ten list
					// entries and ten keys when the ids are unique.
					while (stream.Available () != 0) {
						t_npc_funcBean bin = new t_npc_funcBean ();
						bin.LoadData (stream);
						list.Add (bin);
						map.Add (bin.t_id, bin);
					}
				} catch (Exception ex) {
					// A read or key error is logged here; the records added before it stay in
					// place.
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_npc_funcBean).Name);
				}
				stream.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_npc_funcBean).Name + ".bytes");
			}


			// Passes the type name plus ".bytes" to ResManager at the end of every load, whether
			// or not data was found.
			ResManager.Singleton.ReturnObj (typeof(t_npc_funcBean).Name + ".bytes");
		}
	}
}
