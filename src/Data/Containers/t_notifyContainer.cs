/*
 * Reads t_notifyBean records from binary config data into a list in read order and a dictionary
 * keyed by t_id, and answers GetBin lookups by id from that dictionary.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_notifyContainer: BaseContainer
	{
		private List<t_notifyBean> list = new List<t_notifyBean>();
		private Dictionary<int, t_notifyBean> map = new Dictionary<int, t_notifyBean>();
		/// <summary>
		/// Public field holding the bean type this container stores.
		/// </summary>
		public Type BinType = typeof(t_notifyBean);

		public t_notifyContainer ()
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

		public t_notifyBean GetBin (int key)
		{
			// Checks for the key before indexing, so a missing id gives a logged error and null
			// instead of a KeyNotFoundException.
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > t_notifyBean, id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();

			byte[] data = ConfigManager.Singleton.GetData (typeof(t_notifyBean).Name);
			if (data != null) {
				DataInputStream stream = new DataInputStream (data);
				try {
					while (stream.Available () != 0) {
						t_notifyBean bin = new t_notifyBean ();
						bin.LoadData (stream);
						list.Add (bin);
						// Duplicate t_id values throw here, which ends the load in the catch with
						// that record in the list only.
						map.Add (bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_notifyBean).Name);
				}
				stream.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_notifyBean).Name + ".bytes");
			}


			ResManager.Singleton.ReturnObj (typeof(t_notifyBean).Name + ".bytes");
		}
	}
}
