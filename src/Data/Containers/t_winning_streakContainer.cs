/*
 * Holds the t_winning_streakBean config table as a list in file order plus a map keyed by
 * t_streak. loadDataFromBin clears both and refills them from the bytes that ConfigManager
 * provides, and GetBin returns the row for one streak value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_winning_streakContainer : BaseContainer
	{
		private List<Beans.t_winning_streakBean> list = new List<Beans.t_winning_streakBean>();
		private Dictionary<int, Beans.t_winning_streakBean> map = new Dictionary<int, Beans.t_winning_streakBean>();
		public Type BinType = typeof(Beans.t_winning_streakBean);

		public override IList getList()
		{
			return this.list;
		}
		
		/// <summary>
		/// Returns the live dictionary, not a copy.
		/// </summary>
		public override IDictionary getMap()
		{
			return this.map;
		}
		
		/// <summary>
		/// A streak value with no row logs an error and returns null.
		/// </summary>
		public Beans.t_winning_streakBean GetBin(int key)
		{
			if (this.map.ContainsKey(key))
			{
				return this.map[key];
			}
			
			UnityEngine.Debug.LogError("can not find Bin > t_winning_streakBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin()
		{
			this.list.Clear();
			this.map.Clear();
			
			byte[] data = ConfigManager.Singleton.GetData(typeof(Beans.t_winning_streakBean).Name);
			if (null != data)
			{
				DataInputStream stream = new DataInputStream(data);
				try
				{
					// The loop consumes records until the stream is empty. A row whose t_streak
					// repeats an earlier one is added to the list, but map.Add throws, and the
					// catch ends loading with the earlier rows kept.
					while (stream.Available() != 0)
					{
						Beans.t_winning_streakBean bin = new Beans.t_winning_streakBean();
						bin.LoadData(stream);
								
						this.list.Add(bin);
						this.map.Add(bin.t_streak, bin);
					}
				}
				catch (Exception ex)
				{
					// content + table name
					Debuger.Err("import data error: " + ex.ToString(), typeof(Beans.t_winning_streakBean).Name);
				}
				
				// Reached on both the normal path and after a caught exception.
				stream.Close();
			}
			else
			{
				Debuger.Err("找不到配置数据：" + typeof(Beans.t_winning_streakBean).Name + ".bytes");
			}
			
			// 回收数据
			ResManager.Singleton.ReturnObj(typeof(Beans.t_winning_streakBean).Name + ".bytes");
		}
		
	}
}
