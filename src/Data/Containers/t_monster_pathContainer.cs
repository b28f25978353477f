/*
 * Reads t_monster_pathBean records from binary config data into a list in read order and a
 * dictionary keyed by t_id; GetBin looks a record up by id after loadDataFromBin has filled the
 * dictionary.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_monster_pathContainer: BaseContainer
	{
		private List<t_monster_pathBean> list = new List<t_monster_pathBean>();
		private Dictionary<int, t_monster_pathBean> map = new Dictionary<int, t_monster_pathBean>();
		public Type BinType = typeof(t_monster_pathBean);

		public t_monster_pathContainer ()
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
		/// Returns the stored record for the key; when the key is absent, it logs the key and
		/// returns null instead of throwing.
		/// </summary>
		public t_monster_pathBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > t_monster_pathBean, id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();

			byte[] data = ConfigManager.Singleton.GetData (typeof(t_monster_pathBean).Name);
			if (data != null) {
				// Created only when data is non-null, and each record's LoadData reads its fields
				// from this stream.
				DataInputStream stream = new DataInputStream (data);
				try {
					while (stream.Available () != 0) {
						t_monster_pathBean bin = new t_monster_pathBean ();
						bin.LoadData (stream);
						list.Add (bin);
						// The dictionary needs unique t_id values; a duplicate throws, which is
						// caught below and ends reading, so the list then holds one more record
						// than the dictionary.
						map.Add (bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_monster_pathBean).Name);
				}
				// Closed after the try/catch, so a failed read still closes it.
				stream.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_monster_pathBean).Name + ".bytes");
			}


			ResManager.Singleton.ReturnObj (typeof(t_monster_pathBean).Name + ".bytes");
		}
	}
}
