/*
 * Keeps t_sensitive_wordBean records loaded from the config data for that type, both as a list in
 * read order and as a dictionary keyed by t_id. A load replaces earlier contents. A missing buffer
 * logs an error and leaves both collections empty.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_sensitive_wordContainer : BaseContainer
	{
		private List<t_sensitive_wordBean> list = new List<t_sensitive_wordBean>();
		private Dictionary<int, t_sensitive_wordBean> map = new Dictionary<int, t_sensitive_wordBean>();
		
		public Type BinType = typeof(t_sensitive_wordBean);
		
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		/// <summary>
		/// Unknown ids produce a logged error and a null result.
		/// </summary>
		public t_sensitive_wordBean GetBin(int key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_sensitive_wordBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_sensitive_wordBean).Name);
			if(buffer != null)
			{
			   
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					while(dataInputStream.Available() != 0)
					{
						t_sensitive_wordBean bean = new t_sensitive_wordBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						// list.Add runs before map.Add, so on a duplicate t_id the bean is already
						// listed when Add throws and the load stops.
						map.Add(bean.t_id,bean);
					}
				}
				catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_sensitive_wordBean).Name);
				}
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_sensitive_wordBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_sensitive_wordBean).Name + ".bytes");
		}
		
	}
}
