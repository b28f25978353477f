/*
 * Loads t_runeBean records from the config buffer named after that type into a list and a
 * dictionary keyed by t_id. Both collections are cleared at the start of each load, so they
 * reflect only the latest buffer.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_runeContainer : BaseContainer
	{
		private List<t_runeBean> list = new List<t_runeBean>();
		private Dictionary<int, t_runeBean> map = new Dictionary<int, t_runeBean>();
		
		public Type BinType = typeof(t_runeBean);
		
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		public t_runeBean GetBin(int key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_runeBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_runeBean).Name);
			if(buffer != null)
			{
			   
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					while(dataInputStream.Available() != 0)
					{
						t_runeBean bean = new t_runeBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						map.Add(bean.t_id,bean);
					}
				}
				catch (Exception e) {
					// Any exception while parsing is logged and swallowed. Records read before it
					// stay loaded, and the rest are dropped.
					Debuger.Err("import data error: " + e.ToString(), typeof(t_runeBean).Name);
				}
				// Closing comes after the catch, so the stream is released even when a record
				// failed.
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_runeBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_runeBean).Name + ".bytes");
		}
		
	}
}
