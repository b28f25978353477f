/*
 * Loads t_mallBean records from binary config data into a list kept in read order and a dictionary
 * keyed by t_id, then answers lookups from the dictionary; loadDataFromBin has to run before
 * GetBin can find anything.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_mallContainer: BaseContainer
	{
		private List<t_mallBean> list = new List<t_mallBean>();
		private Dictionary<int, t_mallBean> map = new Dictionary<int, t_mallBean>();
		public Type BinType = typeof(t_mallBean);

		public t_mallContainer ()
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
		/// Checks the dictionary for the key; a missing key logs an error and returns null, so
		/// callers must handle a null result.
		/// </summary>
		public t_mallBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > t_mallBean, id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			// Both collections are emptied first, so loading again replaces the records and the
			// dictionary does not receive keys it already holds.
			list.Clear ();
			map.Clear ();

			byte[] data = ConfigManager.Singleton.GetData (typeof(t_mallBean).Name);
			if (data != null) {
				DataInputStream stream = new DataInputStream (data);
				try {
					while (stream.Available () != 0) {
						t_mallBean bin = new t_mallBean ();
						bin.LoadData (stream);
						list.Add (bin);
						map.Add (bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_mallBean).Name);
				}
				stream.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_mallBean).Name + ".bytes");
			}


			ResManager.Singleton.ReturnObj (typeof(t_mallBean).Name + ".bytes");
		}
	}
}
