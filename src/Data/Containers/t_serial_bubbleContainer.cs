/*
 * Loads t_serial_bubbleBean records from the config data for that type, storing each in a
 * read-order list and in a dictionary under its t_id. GetBin returns the bean for an id, and
 * getList and getMap return the stored collections themselves rather than copies.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_serial_bubbleContainer : BaseContainer
	{
		private List<t_serial_bubbleBean> list = new List<t_serial_bubbleBean>();
		private Dictionary<int, t_serial_bubbleBean> map = new Dictionary<int, t_serial_bubbleBean>();
		
		public Type BinType = typeof(t_serial_bubbleBean);
		
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		public t_serial_bubbleBean GetBin(int key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_serial_bubbleBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			// A null buffer skips parsing. The else branch logs the missing .bytes name, and both
			// collections stay empty after the Clear calls.
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_serial_bubbleBean).Name);
			if(buffer != null)
			{
			   
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					while(dataInputStream.Available() != 0)
					{
						t_serial_bubbleBean bean = new t_serial_bubbleBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						map.Add(bean.t_id,bean);
					}
				}
				catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_serial_bubbleBean).Name);
				}
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_serial_bubbleBean).Name + ".bytes");
			}
			// Runs after either branch, including when no buffer was found.
			ResManager.Singleton.ReturnObj(typeof(t_serial_bubbleBean).Name + ".bytes");
		}
		
	}
}
