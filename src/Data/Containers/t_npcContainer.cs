/*
 * Loads t_npcBean records from binary config data into a list in read order and a dictionary keyed
 * by t_id, then serves lookups by id once loadDataFromBin has run.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_npcContainer: BaseContainer
	{
		/// <summary>
		/// Record order here matches the order of the records in the binary data.
		/// </summary>
		private List<t_npcBean> list = new List<t_npcBean>();
		private Dictionary<int, t_npcBean> map = new Dictionary<int, t_npcBean>();
		public Type BinType = typeof(t_npcBean);

		public t_npcContainer ()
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
		/// Returns null and logs the key when the id is absent, including before the first load.
		/// </summary>
		public t_npcBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > t_npcBean, id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();

			byte[] data = ConfigManager.Singleton.GetData (typeof(t_npcBean).Name);
			// A null result from GetData goes to the else branch, so nothing is read and both
			// collections stay empty.
			if (data != null) {
				DataInputStream stream = new DataInputStream (data);
				try {
					while (stream.Available () != 0) {
						t_npcBean bin = new t_npcBean ();
						bin.LoadData (stream);
						list.Add (bin);
						map.Add (bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_npcBean).Name);
				}
				stream.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_npcBean).Name + ".bytes");
			}


			ResManager.Singleton.ReturnObj (typeof(t_npcBean).Name + ".bytes");
		}
	}
}
