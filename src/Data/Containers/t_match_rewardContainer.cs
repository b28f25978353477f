/*
 * Loads t_match_rewardBean records from binary config data into a list in read order and a
 * dictionary keyed by t_streak rather than an id, and serves GetBin lookups by streak value.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_match_rewardContainer: BaseContainer
	{
		private List<t_match_rewardBean> list = new List<t_match_rewardBean>();
		private Dictionary<int, t_match_rewardBean> map = new Dictionary<int, t_match_rewardBean>();
		public Type BinType = typeof(t_match_rewardBean);

		public t_match_rewardContainer ()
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

		public t_match_rewardBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > t_match_rewardBean, id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();

			byte[] data = ConfigManager.Singleton.GetData (typeof(t_match_rewardBean).Name);
			if (data != null) {
				DataInputStream stream = new DataInputStream (data);
				try {
					while (stream.Available () != 0) {
						t_match_rewardBean bin = new t_match_rewardBean ();
						bin.LoadData (stream);
						list.Add (bin);
						// The key is t_streak, so GetBin expects a streak value; with records for
						// streaks 1, 2 and 3, GetBin(4) logs an error and returns null.
						map.Add (bin.t_streak, bin);
					}
				} catch (Exception ex) {
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_match_rewardBean).Name);
				}
				stream.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_match_rewardBean).Name + ".bytes");
			}


			// Called after both branches, so the type name plus ".bytes" is passed to ResManager
			// even when no data was found.
			ResManager.Singleton.ReturnObj (typeof(t_match_rewardBean).Name + ".bytes");
		}
	}
}
