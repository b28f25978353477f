/*
 * Loads t_monsterBean records from binary config data into a list kept in read order and a
 * dictionary keyed by t_id, then serves lookups by id once loadDataFromBin has run.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_monsterContainer: BaseContainer
	{
		/// <summary>
		/// Holds every loaded record in stream order, and shares its entries with the dictionary
		/// below.
		/// </summary>
		private List<t_monsterBean> list = new List<t_monsterBean>();
		private Dictionary<int, t_monsterBean> map = new Dictionary<int, t_monsterBean>();
		public Type BinType = typeof(t_monsterBean);

		public t_monsterContainer ()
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

		public t_monsterBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > t_monsterBean, id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();

			byte[] data = ConfigManager.Singleton.GetData (typeof(t_monsterBean).Name);
			if (data != null) {
				DataInputStream stream = new DataInputStream (data);
				try {
					// Reads one record per iteration until no bytes remain; an empty data array
					// adds nothing but still reaches Close and ReturnObj.
					while (stream.Available () != 0) {
						t_monsterBean bin = new t_monsterBean ();
						bin.LoadData (stream);
						list.Add (bin);
						map.Add (bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_monsterBean).Name);
				}
				stream.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_monsterBean).Name + ".bytes");
			}


			// Runs on both the found and missing paths, with the type name plus ".bytes".
			ResManager.Singleton.ReturnObj (typeof(t_monsterBean).Name + ".bytes");
		}
	}
}
