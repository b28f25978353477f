/*
 * Loads t_serialBean records from the config buffer for that type into a list and a t_id-keyed
 * dictionary holding the same objects, and resolves ids through GetBin. Each loadDataFromBin call
 * clears both before reading, so repeated calls do not pile up records.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_serialContainer : BaseContainer
	{
		private List<t_serialBean> list = new List<t_serialBean>();
		private Dictionary<int, t_serialBean> map = new Dictionary<int, t_serialBean>();
		
		public Type BinType = typeof(t_serialBean);
		
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		public t_serialBean GetBin(int key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_serialBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_serialBean).Name);
			if(buffer != null)
			{
			   
				// Each loop pass reads one bean from this stream until none remain.
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					while(dataInputStream.Available() != 0)
					{
						t_serialBean bean = new t_serialBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						map.Add(bean.t_id,bean);
					}
				}
				catch (Exception e) {
					// A parse error is logged with the type name and the load ends early, keeping
					// earlier records.
					Debuger.Err("import data error: " + e.ToString(), typeof(t_serialBean).Name);
				}
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_serialBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_serialBean).Name + ".bytes");
		}
		
	}
}
