/*
 * Builds a table of t_robot_aiBean rows from the binary config data for that type name: a list in
 * read order plus a map from t_id to the same bean objects. Call loadDataFromBin before any
 * lookup, since both collections start empty.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_robot_aiContainer : BaseContainer
	{
		private List<t_robot_aiBean> list = new List<t_robot_aiBean>();
		private Dictionary<int, t_robot_aiBean> map = new Dictionary<int, t_robot_aiBean>();
		
		public Type BinType = typeof(t_robot_aiBean);
		
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		/// <summary>
		/// A missing id logs an error and returns null rather than throwing.
		/// </summary>
		public t_robot_aiBean GetBin(int key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_robot_aiBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_robot_aiBean).Name);
			if(buffer != null)
			{
			   
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					// Reading goes on until the stream reports no bytes left, so each LoadData
					// call must consume exactly one record.
					while(dataInputStream.Available() != 0)
					{
						t_robot_aiBean bean = new t_robot_aiBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						map.Add(bean.t_id,bean);
					}
				}
				catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_robot_aiBean).Name);
				}
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_robot_aiBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_robot_aiBean).Name + ".bytes");
		}
		
	}
}
