/*
 * Keeps the t_wings_decomposeBean config table as a list in file order and a map keyed by
 * t_Decomposepose_level. loadDataFromBin clears and refills both from ConfigManager's bytes, and
 * GetBin fetches one row by that level value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_wings_decomposeContainer : BaseContainer
	{
		private List<Beans.t_wings_decomposeBean> list = new List<Beans.t_wings_decomposeBean>();
		private Dictionary<int, Beans.t_wings_decomposeBean> map = new Dictionary<int, Beans.t_wings_decomposeBean>();
		public Type BinType = typeof(Beans.t_wings_decomposeBean);

		public override IList getList()
		{
			return this.list;
		}
		
		/// <summary>
		/// The returned map is the container's own dictionary, so edits through it are visible to
		/// GetBin.
		/// </summary>
		public override IDictionary getMap()
		{
			return this.map;
		}
		
		/// <summary>
		/// A missing level logs an error and returns null rather than throwing.
		/// </summary>
		public Beans.t_wings_decomposeBean GetBin(int key)
		{
			if (this.map.ContainsKey(key))
			{
				return this.map[key];
			}
			
			UnityEngine.Debug.LogError("can not find Bin > t_wings_decomposeBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin()
		{
			this.list.Clear();
			this.map.Clear();
			
			byte[] data = ConfigManager.Singleton.GetData(typeof(Beans.t_wings_decomposeBean).Name);
			if (null != data)
			{
				DataInputStream stream = new DataInputStream(data);
				try
				{
					// Reading stops when the stream is empty or when an exception is caught. Two
					// rows with the same level make map.Add throw, which leaves the second row in
					// the list but not in the map.
					while (stream.Available() != 0)
					{
						Beans.t_wings_decomposeBean bin = new Beans.t_wings_decomposeBean();
						bin.LoadData(stream);
								
						this.list.Add(bin);
						this.map.Add(bin.t_Decomposepose_level, bin);
					}
				}
				catch (Exception ex)
				{
					// content + table name
					Debuger.Err("import data error: " + ex.ToString(), typeof(Beans.t_wings_decomposeBean).Name);
				}
				
				// Closed whether the loop finished or was cut short by the catch.
				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(Beans.t_wings_decomposeBean).Name + ".bytes");
			}
			
			// 回收数据
			ResManager.Singleton.ReturnObj(typeof(Beans.t_wings_decomposeBean).Name + ".bytes");
		}
		
	}
}
