/*
 * Turns the binary config data for t_role_aiBean into two views of the same beans: a list in file
 * order and a dictionary keyed by t_id. loadDataFromBin rebuilds them, and GetBin logs and returns
 * null for ids the last load did not include.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_role_aiContainer : BaseContainer
	{
		private List<t_role_aiBean> list = new List<t_role_aiBean>();
		private Dictionary<int, t_role_aiBean> map = new Dictionary<int, t_role_aiBean>();
		
		public Type BinType = typeof(t_role_aiBean);
		
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		public t_role_aiBean GetBin(int key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_role_aiBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_role_aiBean).Name);
			if(buffer != null)
			{
			   
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					while(dataInputStream.Available() != 0)
					{
						t_role_aiBean bean = new t_role_aiBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						// A repeated t_id makes Add throw. The catch logs it and ends the load
						// with that bean in list but not in map, so list is one entry longer.
						map.Add(bean.t_id,bean);
					}
				}
				catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_role_aiBean).Name);
				}
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_role_aiBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_role_aiBean).Name + ".bytes");
		}
		
	}
}
