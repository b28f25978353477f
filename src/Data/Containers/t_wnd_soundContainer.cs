/*
 * Keeps the t_wnd_soundBean config table as a list in file order and a map keyed by the string
 * t_wnd. loadDataFromBin rebuilds both from ConfigManager's bytes, and GetBin fetches the entry
 * for one t_wnd key.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_wnd_soundContainer : BaseContainer
	{
		private List<Beans.t_wnd_soundBean> list = new List<Beans.t_wnd_soundBean>();
		private Dictionary<string, Beans.t_wnd_soundBean> map = new Dictionary<string, Beans.t_wnd_soundBean>();
		public Type BinType = typeof(Beans.t_wnd_soundBean);

		public override IList getList()
		{
			return this.list;
		}
		
		public override IDictionary getMap()
		{
			return this.map;
		}
		
		/// <summary>
		/// An unknown key logs an error and returns null. A null key makes ContainsKey throw before
		/// anything is logged.
		/// </summary>
		public Beans.t_wnd_soundBean GetBin(string key)
		{
			if (this.map.ContainsKey(key))
			{
				return this.map[key];
			}
			
			UnityEngine.Debug.LogError("can not find Bin > t_wnd_soundBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin()
		{
			this.list.Clear();
			this.map.Clear();
			
			byte[] data = ConfigManager.Singleton.GetData(typeof(Beans.t_wnd_soundBean).Name);
			if (null != data)
			{
				DataInputStream stream = new DataInputStream(data);
				try
				{
					// Each entry goes into the list first and then into the map. A repeated t_wnd
					// throws from map.Add, so that entry is listed but not mapped, and loading
					// stops there.
					while (stream.Available() != 0)
					{
						Beans.t_wnd_soundBean bin = new Beans.t_wnd_soundBean();
						bin.LoadData(stream);
								
						this.list.Add(bin);
						this.map.Add(bin.t_wnd, bin);
					}
				}
				catch (Exception ex)
				{
					// content + table name
					Debuger.Err("import data error: " + ex.ToString(), typeof(Beans.t_wnd_soundBean).Name);
				}
				
				// Closes the stream after both a full and an aborted read.
				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(Beans.t_wnd_soundBean).Name + ".bytes");
			}
			
			// 回收数据
			ResManager.Singleton.ReturnObj(typeof(Beans.t_wnd_soundBean).Name + ".bytes");
		}
		
	}
}
