/*
 * Reads t_mount_stageBean records from binary config data into a list in read order and a
 * dictionary keyed by the string t_stage_id, and returns records by that string through GetBin.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_mount_stageContainer: BaseContainer
	{
		private List<t_mount_stageBean> list = new List<t_mount_stageBean>();
		/// <summary>
		/// Keys are the string t_stage_id values read from each record.
		/// </summary>
		private Dictionary<string, t_mount_stageBean> map = new Dictionary<string, t_mount_stageBean>();
		public Type BinType = typeof(t_mount_stageBean);

		public t_mount_stageContainer ()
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
		/// A null key makes ContainsKey throw ArgumentNullException; an absent key logs an error
		/// and returns null.
		/// </summary>
		public t_mount_stageBean GetBin (string key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > t_mount_stageBean, id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();

			byte[] data = ConfigManager.Singleton.GetData (typeof(t_mount_stageBean).Name);
			if (data != null) {
				DataInputStream stream = new DataInputStream (data);
				try {
					while (stream.Available () != 0) {
						t_mount_stageBean bin = new t_mount_stageBean ();
						bin.LoadData (stream);
						list.Add (bin);
						// A null or repeated t_stage_id throws here, and the catch logs it and
						// stops reading; that record stays in the list only.
						map.Add (bin.t_stage_id, bin);
					}
				} catch (Exception ex) {
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_mount_stageBean).Name);
				}
				stream.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_mount_stageBean).Name + ".bytes");
			}


			// Passes the type name plus ".bytes" to ResManager whether or not data was found.
			ResManager.Singleton.ReturnObj (typeof(t_mount_stageBean).Name + ".bytes");
		}
	}
}
