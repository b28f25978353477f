/*
 * Holds the t_rune_exchangeBean table. loadDataFromBin reads records from the config buffer for
 * that type until the stream is exhausted, listing each one and indexing it by t_id, and GetBin
 * resolves ids against that index.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_rune_exchangeContainer : BaseContainer
	{
		private List<t_rune_exchangeBean> list = new List<t_rune_exchangeBean>();
		private Dictionary<int, t_rune_exchangeBean> map = new Dictionary<int, t_rune_exchangeBean>();
		
		public Type BinType = typeof(t_rune_exchangeBean);
		
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		/// <summary>
		/// Absent keys log an error and return null, so callers must check before use.
		/// </summary>
		public t_rune_exchangeBean GetBin(int key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_rune_exchangeBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			// The lookup key is the bean type name. A null result takes the else branch and leaves
			// both collections empty.
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_rune_exchangeBean).Name);
			if(buffer != null)
			{
			   
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					while(dataInputStream.Available() != 0)
					{
						t_rune_exchangeBean bean = new t_rune_exchangeBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						map.Add(bean.t_id,bean);
					}
				}
				catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_rune_exchangeBean).Name);
				}
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_rune_exchangeBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_rune_exchangeBean).Name + ".bytes");
		}
		
	}
}
