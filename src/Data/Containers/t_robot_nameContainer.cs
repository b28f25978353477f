/*
 * Loads t_robot_nameBean rows from the config buffer for that type into a read-order list and a
 * t_id-keyed dictionary that share the same bean objects. A reload clears both first. If no buffer
 * is found, both stay empty and an error is logged.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_robot_nameContainer : BaseContainer
	{
		private List<t_robot_nameBean> list = new List<t_robot_nameBean>();
		private Dictionary<int, t_robot_nameBean> map = new Dictionary<int, t_robot_nameBean>();
		
		public Type BinType = typeof(t_robot_nameBean);
		
		/// <summary>
		/// Returns the stored list itself, not a copy, so a caller's changes alter the container's
		/// contents.
		/// </summary>
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		public t_robot_nameBean GetBin(int key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_robot_nameBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_robot_nameBean).Name);
			if(buffer != null)
			{
			   
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					while(dataInputStream.Available() != 0)
					{
						t_robot_nameBean bean = new t_robot_nameBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						map.Add(bean.t_id,bean);
					}
				}
				catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_robot_nameBean).Name);
				}
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_robot_nameBean).Name + ".bytes");
			}
			// Runs whether or not a buffer was found, after the stream has been closed.
			ResManager.Singleton.ReturnObj(typeof(t_robot_nameBean).Name + ".bytes");
		}
		
	}
}
