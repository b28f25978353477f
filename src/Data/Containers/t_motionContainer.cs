/*
 * Loads t_motionBean records from binary config data into a list kept in read order and a
 * dictionary keyed by t_id, then serves lookups by id once loadDataFromBin has run.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_motionContainer: BaseContainer
	{
		private List<t_motionBean> list = new List<t_motionBean>();
		private Dictionary<int, t_motionBean> map = new Dictionary<int, t_motionBean>();
		public Type BinType = typeof(t_motionBean);

		public t_motionContainer ()
		{
		}

		public override System.Collections.IList getList ()
		{
			return list;
		}

		/// <summary>
		/// Returns the dictionary itself, through the non-generic IDictionary interface, so callers
		/// see the entries added by later loads.
		/// </summary>
		public override System.Collections.IDictionary getMap ()
		{
			return map;
		}

		public t_motionBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > t_motionBean, id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			// Clearing before the read means a failed reload leaves only what was read before the
			// failure, not the earlier data.
			list.Clear ();
			map.Clear ();

			byte[] data = ConfigManager.Singleton.GetData (typeof(t_motionBean).Name);
			if (data != null) {
				DataInputStream stream = new DataInputStream (data);
				try {
					while (stream.Available () != 0) {
						t_motionBean bin = new t_motionBean ();
						bin.LoadData (stream);
						list.Add (bin);
						map.Add (bin.t_id, bin);
					}
				} catch (Exception ex) {
					// Logs the exception text with the type name and stops the loop, so no further
					// records are read.
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_motionBean).Name);
				}
				stream.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_motionBean).Name + ".bytes");
			}


			ResManager.Singleton.ReturnObj (typeof(t_motionBean).Name + ".bytes");
		}
	}
}
