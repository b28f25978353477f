/*
 * Holds the t_wild_spawerBean config table twice: as a list in file order and as a map keyed by
 * t_wild_id. loadDataFromBin refills both from the bytes that ConfigManager supplies, and GetBin
 * looks up a single record.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_wild_spawerContainer : BaseContainer
	{
		private List<Beans.t_wild_spawerBean> list = new List<Beans.t_wild_spawerBean>();
		private Dictionary<int, Beans.t_wild_spawerBean> map = new Dictionary<int, Beans.t_wild_spawerBean>();
		public Type BinType = typeof(Beans.t_wild_spawerBean);

		/// <summary>
		/// Returns the live list rather than a copy, so changes made through it alter the
		/// container.
		/// </summary>
		public override IList getList()
		{
			return this.list;
		}
		
		public override IDictionary getMap()
		{
			return this.map;
		}
		
		/// <summary>
		/// A missing id logs an error and returns null, so callers must check the result.
		/// </summary>
		public Beans.t_wild_spawerBean GetBin(int key)
		{
			if (this.map.ContainsKey(key))
			{
				return this.map[key];
			}
			
			UnityEngine.Debug.LogError("can not find Bin > t_wild_spawerBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin()
		{
			this.list.Clear();
			this.map.Clear();
			
			byte[] data = ConfigManager.Singleton.GetData(typeof(Beans.t_wild_spawerBean).Name);
			if (null != data)
			{
				DataInputStream stream = new DataInputStream(data);
				try
				{
					// Records are read until the stream is exhausted. A repeated t_wild_id makes
					// Dictionary.Add throw after list.Add has run. That record then stays in the
					// list but not in the map, and the catch stops loading with the earlier
					// records kept.
					while (stream.Available() != 0)
					{
						Beans.t_wild_spawerBean bin = new Beans.t_wild_spawerBean();
						bin.LoadData(stream);
								
						this.list.Add(bin);
						this.map.Add(bin.t_wild_id, bin);
					}
				}
				catch (Exception ex)
				{
					// content + table name
					Debuger.Err("import data error: " + ex.ToString(), typeof(Beans.t_wild_spawerBean).Name);
				}
				
				// Reached after both success and a caught error, so the stream is closed either
				// way.
				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(Beans.t_wild_spawerBean).Name + ".bytes");
			}
			
			// 回收数据
			ResManager.Singleton.ReturnObj(typeof(Beans.t_wild_spawerBean).Name + ".bytes");
		}
		
	}
}
