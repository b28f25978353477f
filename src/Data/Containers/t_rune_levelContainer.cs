/*
 * Loads t_rune_levelBean records from the config data for that type into a read-order list and a
 * dictionary keyed by the string field t_level. loadDataFromBin must run before GetBin, which
 * looks up by that string.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_rune_levelContainer : BaseContainer
	{
		private List<t_rune_levelBean> list = new List<t_rune_levelBean>();
		private Dictionary<string, t_rune_levelBean> map = new Dictionary<string, t_rune_levelBean>();
		
		public Type BinType = typeof(t_rune_levelBean);
		
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		/// <summary>
		/// Logs and returns null when no record has this key. A null key makes ContainsKey throw
		/// ArgumentNullException instead.
		/// </summary>
		public t_rune_levelBean GetBin(string key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_rune_levelBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_rune_levelBean).Name);
			if(buffer != null)
			{
			   
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					while(dataInputStream.Available() != 0)
					{
						t_rune_levelBean bean = new t_rune_levelBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						// Two records with the same t_level make Add throw, which ends the load at
						// that record.
						map.Add(bean.t_level,bean);
					}
				}
				catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_rune_levelBean).Name);
				}
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_rune_levelBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_rune_levelBean).Name + ".bytes");
		}
		
	}
}
