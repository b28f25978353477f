/*
 * Loads the t_godweapon_decomposeBean table from config bytes into a list and a dictionary. Unlike
 * most tables here, the dictionary key is t_Decomposepose_level rather than an id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
namespace Data.Containers
{
	/// <summary>
	///神器分解
	/// </summary>
	public class t_godweapon_decomposeContainer : BaseContainer
	{
		private List<t_godweapon_decomposeBean> list = new List<t_godweapon_decomposeBean>();
 		private Dictionary<int,t_godweapon_decomposeBean> map = new Dictionary<int,t_godweapon_decomposeBean>();
 		public Type BinType = typeof(t_godweapon_decomposeBean);
	
 		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
 		
 		/// <summary>
 		/// Takes a t_Decomposepose_level value, not a row id. A value with no record is logged and
 		/// yields null.
 		/// </summary>
 		public t_godweapon_decomposeBean GetBin(int key){
			if(map.ContainsKey(key))
				return map[key];
			UnityEngine.Debug.LogError("can not find Bin > t_godweapon_decomposeBean, id > " + key);
			return null;
		}
 		
 		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_godweapon_decomposeBean).Name);
			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream (bytes);
				try {
					while(stream.Available()!=0){
						t_godweapon_decomposeBean bin = new t_godweapon_decomposeBean();
						bin.LoadData(stream);
						list.Add(bin);
						// Each record is keyed by t_Decomposepose_level, so two records sharing
						// that value make Add throw, and the catch ends the load at that point.
						map.Add(bin.t_Decomposepose_level,bin);
					}
				}
				catch(Exception e) {
					Debuger.Err ("import data error: " + e, typeof (t_godweapon_decomposeBean).Name);
				}
				stream.Close ();
			} else
				Debuger.Err ("找不到配置数据：" + typeof (t_godweapon_decomposeBean).Name + ".bytes");
            ResManager.Singleton.ReturnObj(typeof (t_godweapon_decomposeBean).Name + ".bytes");
		}
	}
}
