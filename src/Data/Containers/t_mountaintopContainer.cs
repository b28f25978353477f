/*
 * Loads t_mountaintopBean records from binary config data into a list in read order and a
 * dictionary keyed by t_id; GetBin finds records by id only after loadDataFromBin has run.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_mountaintopContainer: BaseContainer
	{
		private List<t_mountaintopBean> list = new List<t_mountaintopBean>();
		private Dictionary<int, t_mountaintopBean> map = new Dictionary<int, t_mountaintopBean>();
		public Type BinType = typeof(t_mountaintopBean);

		public t_mountaintopContainer ()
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
		/// Returns null for an absent key after logging it, so a caller must check the result
		/// before using it.
		/// </summary>
		public t_mountaintopBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > t_mountaintopBean, id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();

			byte[] data = ConfigManager.Singleton.GetData (typeof(t_mountaintopBean).Name);
			if (data != null) {
				DataInputStream stream = new DataInputStream (data);
				try {
					// Runs until Available reports zero; each pass creates, reads and stores one
					// record, so three records in the data give three list entries and three keys.
					while (stream.Available () != 0) {
						t_mountaintopBean bin = new t_mountaintopBean ();
						bin.LoadData (stream);
						list.Add (bin);
						map.Add (bin.t_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_mountaintopBean).Name);
				}
				// Closes the stream after the try/catch, so a caught read error still closes it.
				stream.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_mountaintopBean).Name + ".bytes");
			}


			ResManager.Singleton.ReturnObj (typeof(t_mountaintopBean).Name + ".bytes");
		}
	}
}
