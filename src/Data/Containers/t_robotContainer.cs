/*
 * Reads t_robotBean records from the config buffer named after that type. Each record goes into a
 * list in file order and into a dictionary under its t_id. loadDataFromBin fills both collections,
 * and GetBin, getList and getMap only read what the last load left.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_robotContainer : BaseContainer
	{
		private List<t_robotBean> list = new List<t_robotBean>();
		private Dictionary<int, t_robotBean> map = new Dictionary<int, t_robotBean>();
		
		public Type BinType = typeof(t_robotBean);
		
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		public t_robotBean GetBin(int key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_robotBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			// Clearing first makes a reload replace the old records. Without it, a second load
			// would stop at the first record whose t_id is already in map.
			list.Clear();
			map.Clear();
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_robotBean).Name);
			if(buffer != null)
			{
			   
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					while(dataInputStream.Available() != 0)
					{
						t_robotBean bean = new t_robotBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						map.Add(bean.t_id,bean);
					}
				}
				catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_robotBean).Name);
				}
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_robotBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_robotBean).Name + ".bytes");
		}
		
	}
}
