/*
 * Loads t_signdayrewardBean records from the config buffer named after that type into a list and a
 * dictionary keyed by t_id, both referring to the same beans. GetBin reads only from the
 * dictionary, so it reflects whatever the last loadDataFromBin produced.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_signdayrewardContainer : BaseContainer
	{
		private List<t_signdayrewardBean> list = new List<t_signdayrewardBean>();
		private Dictionary<int, t_signdayrewardBean> map = new Dictionary<int, t_signdayrewardBean>();
		
		public Type BinType = typeof(t_signdayrewardBean);
		
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		public t_signdayrewardBean GetBin(int key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_signdayrewardBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_signdayrewardBean).Name);
			if(buffer != null)
			{
			   
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					// A zero-length buffer skips the loop and leaves both collections empty.
					while(dataInputStream.Available() != 0)
					{
						t_signdayrewardBean bean = new t_signdayrewardBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						map.Add(bean.t_id,bean);
					}
				}
				catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_signdayrewardBean).Name);
				}
				// Sits after the catch, so it runs whether the loop finished or a parse error was
				// logged.
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_signdayrewardBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_signdayrewardBean).Name + ".bytes");
		}
		
	}
}
