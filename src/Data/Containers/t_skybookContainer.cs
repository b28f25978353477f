/*
 * Turns the t_skybookBean data from ConfigManager into beans, reading records until the stream is
 * exhausted. Beans go into a list in read order and into a map by t_id. loadDataFromBin fills
 * both; the other methods only read them.
 */
namespace Data.Containers
{
	using UnityEngine;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Data.Beans;

	public class t_skybookContainer : BaseContainer
	{
		private List<t_skybookBean> list = new List<t_skybookBean> ();

		private Dictionary<int, t_skybookBean> map = new Dictionary<int, t_skybookBean>();
 		/// <summary>
 		/// Names the bean type this container stores.
 		/// </summary>
 		public Type BinType = typeof (t_skybookBean);

		public override IList getList ()
		{
			return list;
		}

		public override IDictionary getMap ()
		{
			return map;
		}
		
		public t_skybookBean GetBin (int key)
		{
			if (map.ContainsKey (key)) {
				return map [key];
			}

			UnityEngine.Debug.LogError ("can not find Bin > " + "t_skybookBean" + ", id > " + key);
			return null;
		}

		public void loadDataFromBin ()
		{
			list.Clear ();
			map.Clear ();
			
			byte[] bytes = ConfigManager.Singleton.GetData (typeof(t_skybookBean).Name);
			if (bytes != null) {
				DataInputStream di = new DataInputStream (bytes);
				try {
					// Each pass decodes one record, and the loop ends once Available() reports 0.
					while (di.Available () != 0) {
						t_skybookBean bin = new t_skybookBean ();
						bin.LoadData (di);
						list.Add (bin);
						map.Add (bin.t_id, bin);
					}
				} catch (Exception e) {
					// Rows read before the failure stay loaded; the error is logged together with
					// the table name.
					Debuger.Err ("import data error: " + e.ToString (), typeof(t_skybookBean).Name);
				}
				di.Close ();
			} else {
				Debuger.Err ("找不到配置数据：" + typeof(t_skybookBean).Name + ".bytes");
			}
			
			ResManager.Singleton.ReturnObj (typeof(t_skybookBean).Name + ".bytes");
		}

	}
}
