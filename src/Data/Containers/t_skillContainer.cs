/*
 * Loads t_skillBean records from the config data for that type into a list in read order and a
 * dictionary keyed by the string t_skill_id. loadDataFromBin clears and refills both, and GetBin
 * looks up by that string.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_skillContainer : BaseContainer
	{
		private List<t_skillBean> list = new List<t_skillBean>();
		private Dictionary<string, t_skillBean> map = new Dictionary<string, t_skillBean>();
		
		public Type BinType = typeof(t_skillBean);
		
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		/// <summary>
		/// Absent ids log an error and return null. Passing null throws from ContainsKey before any
		/// logging.
		/// </summary>
		public t_skillBean GetBin(string key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_skillBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_skillBean).Name);
			if(buffer != null)
			{
			   
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					while(dataInputStream.Available() != 0)
					{
						t_skillBean bean = new t_skillBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						// A duplicate t_skill_id makes Add throw and the load stops there, after
						// the bean was already added to list.
						map.Add(bean.t_skill_id,bean);
					}
				}
				catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_skillBean).Name);
				}
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_skillBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_skillBean).Name + ".bytes");
		}
		
	}
}
