/*
 * Loads t_rune_giftBean records from the config data for that type into a read-order list and a
 * dictionary keyed by t_id, serving id lookups. Each load starts by clearing both, so calling it
 * again replaces the data.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_rune_giftContainer : BaseContainer
	{
		private List<t_rune_giftBean> list = new List<t_rune_giftBean>();
		private Dictionary<int, t_rune_giftBean> map = new Dictionary<int, t_rune_giftBean>();
		
		public Type BinType = typeof(t_rune_giftBean);
		
		/// <summary>
		/// getList and getMap hand out the stored collections themselves, not copies, so editing
		/// them changes the container's data.
		/// </summary>
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		public t_rune_giftBean GetBin(int key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_rune_giftBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_rune_giftBean).Name);
			if(buffer != null)
			{
			   
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					// A buffer with no bytes skips the loop and leaves both collections empty
					// without an error.
					while(dataInputStream.Available() != 0)
					{
						t_rune_giftBean bean = new t_rune_giftBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						map.Add(bean.t_id,bean);
					}
				}
				catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_rune_giftBean).Name);
				}
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_rune_giftBean).Name + ".bytes");
			}
			ResManager.Singleton.ReturnObj(typeof(t_rune_giftBean).Name + ".bytes");
		}
		
	}
}
