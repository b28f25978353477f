/*
 * Loads the t_wingsBean config table into a list kept in file order and a map keyed by the string
 * t_id. loadDataFromBin rebuilds both from ConfigManager's bytes, and GetBin returns one record by
 * id.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_wingsContainer : BaseContainer
	{
		private List<Beans.t_wingsBean> list = new List<Beans.t_wingsBean>();
		private Dictionary<string, Beans.t_wingsBean> map = new Dictionary<string, Beans.t_wingsBean>();
		public Type BinType = typeof(Beans.t_wingsBean);

		public override IList getList()
		{
			return this.list;
		}
		
		public override IDictionary getMap()
		{
			return this.map;
		}
		
		/// <summary>
		/// A missing id logs an error and returns null. A null key makes ContainsKey throw instead
		/// of logging.
		/// </summary>
		public Beans.t_wingsBean GetBin(string key)
		{
			if (this.map.ContainsKey(key))
			{
				return this.map[key];
			}
			
			UnityEngine.Debug.LogError("can not find Bin > t_wingsBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin()
		{
			this.list.Clear();
			this.map.Clear();
			
			byte[] data = ConfigManager.Singleton.GetData(typeof(Beans.t_wingsBean).Name);
			if (null != data)
			{
				DataInputStream stream = new DataInputStream(data);
				try
				{
					// Each record is appended to the list before it is added to the map. A
					// repeated t_id therefore leaves the record in the list only, and the
					// exception ends the loop with earlier rows kept.
					while (stream.Available() != 0)
					{
						Beans.t_wingsBean bin = new Beans.t_wingsBean();
						bin.LoadData(stream);
								
						this.list.Add(bin);
						this.map.Add(bin.t_id, bin);
					}
				}
				catch (Exception ex)
				{
					// content + table name
					Debuger.Err("import data error: " + ex.ToString(), typeof(Beans.t_wingsBean).Name);
				}
				
				// Runs after a caught read error as well as after a full read.
				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(Beans.t_wingsBean).Name + ".bytes");
			}
			
			// 回收数据
			ResManager.Singleton.ReturnObj(typeof(Beans.t_wingsBean).Name + ".bytes");
		}
		
	}
}
