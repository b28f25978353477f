/*
 * Reads t_sceneeffectBean records from the binary config for that type into a list kept in file
 * order and a dictionary from t_id to the same objects. loadDataFromBin clears and refills both,
 * and GetBin returns the bean for an id or null after logging.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

namespace Data.Containers
{
	public class t_sceneeffectContainer : BaseContainer
	{
		private List<t_sceneeffectBean> list = new List<t_sceneeffectBean>();
		private Dictionary<int, t_sceneeffectBean> map = new Dictionary<int, t_sceneeffectBean>();
		
		public Type BinType = typeof(t_sceneeffectBean);
		
		public override IList getList()
		{
			return list;
		}
		
		public override IDictionary getMap()
		{
			return map;
		}
		
		public t_sceneeffectBean GetBin(int key)
		{
			if(map.ContainsKey(key))
			{
				return map[key];
			}
			Debug.LogError("can not find Bin > t_sceneeffectBean, id > " + key);
			return null;
		}
		
		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] buffer = ConfigManager.Singleton.GetData(typeof(t_sceneeffectBean).Name);
			if(buffer != null)
			{
			   
				// The stream is constructed outside the try, so only failures in the read loop are
				// caught and logged.
				DataInputStream dataInputStream = new DataInputStream(buffer);
				try
				{
					while(dataInputStream.Available() != 0)
					{
						t_sceneeffectBean bean = new t_sceneeffectBean();
						bean.LoadData(dataInputStream);
						list.Add(bean);
						map.Add(bean.t_id,bean);
					}
				}
				catch (Exception e) {
					Debuger.Err("import data error: " + e.ToString(), typeof(t_sceneeffectBean).Name);
				}
				dataInputStream.Close();
			}
			else{
			   Debuger.Err("找不到配置数据：" + typeof(t_sceneeffectBean).Name + ".bytes");
			}
			// Called in both branches, after the stream is closed when one was opened.
			ResManager.Singleton.ReturnObj(typeof(t_sceneeffectBean).Name + ".bytes");
		}
		
	}
}
