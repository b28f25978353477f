/*
 * Reads t_month_cardBean records from binary config data into a list in read order and a
 * dictionary keyed by t_id, and returns records by id through GetBin once loaded.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_month_cardContainer: BaseContainer
	{
		/// <summary>
		/// Keeps the records in read order for callers that walk the whole set through getList.
		/// </summary>
		private List<t_month_cardBean> list = new List<t_month_cardBean>();
		private Dictionary<int, t_month_cardBean> map = new Dictionary<int, t_month_cardBean>();
		public Type BinType = typeof(t_month_cardBean);

		public t_month_cardContainer ()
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

		public t_month_cardBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > t_month_cardBean, id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();

			byte[] data = ConfigManager.Singleton.GetData (typeof(t_month_cardBean).Name);
			if (data != null) {
				DataInputStream stream = new DataInputStream (data);
				try {
					while (stream.Available () != 0) {
						// A new bean on each pass gives every record its own object, so the list
						// and dictionary share one instance per record.
						t_month_cardBean bin = new t_month_cardBean ();
						bin.LoadData (stream);
						list.Add (bin);
						map.Add (bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_month_cardBean).Name);
				}
				stream.Close ();
			} else {
				// Reached when no data exists for the type name; the collections stay empty, so
				// every GetBin call returns null.
				Debuger.Err ("找不到配置数据：" + typeof(t_month_cardBean).Name + ".bytes");
			}


			ResManager.Singleton.ReturnObj (typeof(t_month_cardBean).Name + ".bytes");
		}
	}
}
