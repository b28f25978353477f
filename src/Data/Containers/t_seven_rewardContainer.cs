/*
 * Holds t_seven_rewardBean records read from the config data for that type: a list in file order
 * and a dictionary from t_id to the same objects. loadDataFromBin must run before lookups, and a
 * later call discards earlier records and reads again.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_seven_rewardContainer : BaseContainer
	{
		private List<t_seven_rewardBean> list = new List<t_seven_rewardBean>();
		private Dictionary<int, t_seven_rewardBean> map = new Dictionary<int, t_seven_rewardBean>();
		
		public Type BinType = typeof(t_seven_rewardBean);
		
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		/// <summary>
		/// A missing id is not an exception here: the error is logged and null comes back.
		/// </summary>
		public t_seven_rewardBean GetBin(int key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_seven_rewardBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_seven_rewardBean).Name);
			if(buffer != null)
			{
			   
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					while(dataInputStream.Available() != 0)
					{
						t_seven_rewardBean bean = new t_seven_rewardBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						// Two records sharing a t_id make Add throw. The catch logs it and stops,
						// so later records are not loaded.
						map.Add(bean.t_id,bean);
					}
				}
				catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_seven_rewardBean).Name);
				}
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_seven_rewardBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_seven_rewardBean).Name + ".bytes");
		}
		
	}
}
