/*
 * Stores the t_wings_levelBean config table as a list in file order and a map keyed by t_level.
 * loadDataFromBin empties both and rebuilds them from ConfigManager's bytes, and GetBin returns
 * the row for one level.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_wings_levelContainer : BaseContainer
	{
		private List<Beans.t_wings_levelBean> list = new List<Beans.t_wings_levelBean>();
		private Dictionary<int, Beans.t_wings_levelBean> map = new Dictionary<int, Beans.t_wings_levelBean>();
		public Type BinType = typeof(Beans.t_wings_levelBean);

		public override IList getList()
		{
			return this.list;
		}
		
		public override IDictionary getMap()
		{
			return this.map;
		}
		
		/// <summary>
		/// An unknown level logs an error and returns null, so callers must handle null.
		/// </summary>
		public Beans.t_wings_levelBean GetBin(int key)
		{
			if (this.map.ContainsKey(key))
			{
				return this.map[key];
			}
			
			UnityEngine.Debug.LogError("can not find Bin > t_wings_levelBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin()
		{
			this.list.Clear();
			this.map.Clear();
			
			byte[] data = ConfigManager.Singleton.GetData(typeof(Beans.t_wings_levelBean).Name);
			if (null != data)
			{
				DataInputStream stream = new DataInputStream(data);
				try
				{
					// Rows are read until Available reports nothing left. A malformed row or a
					// repeated t_level throws and ends loading, with the rows before it kept. A
					// duplicate is still added to the list.
					while (stream.Available() != 0)
					{
						Beans.t_wings_levelBean bin = new Beans.t_wings_levelBean();
						bin.LoadData(stream);
								
						this.list.Add(bin);
						this.map.Add(bin.t_level, bin);
					}
				}
				catch (Exception ex)
				{
					// content + table name
					Debuger.Err("import data error: " + ex.ToString(), typeof(Beans.t_wings_levelBean).Name);
				}
				
				// Executed after both a normal and an aborted read.
				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(Beans.t_wings_levelBean).Name + ".bytes");
			}
			
			// 回收数据
			ResManager.Singleton.ReturnObj(typeof(Beans.t_wings_levelBean).Name + ".bytes");
		}
		
	}
}
