/*
 * Loads t_monster_propertyBean records from binary config data into a list in read order and a
 * dictionary keyed by the string t_level, and serves GetBin lookups by that string.
 */
namespace Data.Containers
{
	using System;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_monster_propertyContainer: BaseContainer
	{
		private List<t_monster_propertyBean> list = new List<t_monster_propertyBean>();
		/// <summary>
		/// Keys are strings taken from t_level, so lookups depend on exact, case-sensitive string
		/// matches.
		/// </summary>
		private Dictionary<string, t_monster_propertyBean> map = new Dictionary<string, t_monster_propertyBean>();
		public Type BinType = typeof(t_monster_propertyBean);

		public t_monster_propertyContainer ()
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
		/// Takes a string key; a null key makes Dictionary.ContainsKey throw ArgumentNullException
		/// before the error log is reached, and an unknown key logs an error and returns null.
		/// </summary>
		public t_monster_propertyBean GetBin (string key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > t_monster_propertyBean, id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();

			byte[] data = ConfigManager.Singleton.GetData (typeof(t_monster_propertyBean).Name);
			if (data != null) {
				DataInputStream stream = new DataInputStream (data);
				try {
					while (stream.Available () != 0) {
						t_monster_propertyBean bin = new t_monster_propertyBean ();
						bin.LoadData (stream);
						list.Add (bin);
						// A null or repeated t_level makes Add throw; the catch logs it and stops
						// reading, and the record that caused it is already in the list.
						map.Add (bin.t_level, bin);
					}
				} catch (Exception ex) {
					Debuger.Err ("import data error: " + ex.ToString (), typeof(t_monster_propertyBean).Name);
				}
				stream.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_monster_propertyBean).Name + ".bytes");
			}


			ResManager.Singleton.ReturnObj (typeof(t_monster_propertyBean).Name + ".bytes");
		}
	}
}
