/*
 * Loads the t_xianhuaBean config table into a list in file order and a map keyed by the integer
 * t_id. loadDataFromBin clears and repopulates both from ConfigManager's bytes, and GetBin returns
 * one row by id.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_xianhuaContainer : BaseContainer
	{
		private List<Beans.t_xianhuaBean> list = new List<Beans.t_xianhuaBean>();
		private Dictionary<int, Beans.t_xianhuaBean> map = new Dictionary<int, Beans.t_xianhuaBean>();
		public Type BinType = typeof(Beans.t_xianhuaBean);

		public override IList getList()
		{
			return this.list;
		}
		
		public override IDictionary getMap()
		{
			return this.map;
		}
		
		/// <summary>
		/// A missing id logs an error and returns null, so the result must be checked.
		/// </summary>
		public Beans.t_xianhuaBean GetBin(int key)
		{
			if (this.map.ContainsKey(key))
			{
				return this.map[key];
			}
			
			UnityEngine.Debug.LogError("can not find Bin > t_xianhuaBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin()
		{
			this.list.Clear();
			this.map.Clear();
			
			byte[] data = ConfigManager.Singleton.GetData(typeof(Beans.t_xianhuaBean).Name);
			if (null != data)
			{
				DataInputStream stream = new DataInputStream(data);
				try
				{
					// Rows are read until the stream is drained. A bad row or a repeated t_id
					// throws, and the catch ends the load with the earlier rows kept. A duplicate
					// row still sits in the list.
					while (stream.Available() != 0)
					{
						Beans.t_xianhuaBean bin = new Beans.t_xianhuaBean();
						bin.LoadData(stream);
								
						this.list.Add(bin);
						this.map.Add(bin.t_id, bin);
					}
				}
				catch (Exception ex)
				{
					// content + table name
					Debuger.Err("import data error: " + ex.ToString(), typeof(Beans.t_xianhuaBean).Name);
				}
				
				// Runs after both success and a caught error.
				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(Beans.t_xianhuaBean).Name + ".bytes");
			}
			
			// 回收数据
			ResManager.Singleton.ReturnObj(typeof(Beans.t_xianhuaBean).Name + ".bytes");
		}
		
	}
}
