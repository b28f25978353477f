/*
 * Turns the t_godweapon_levelBean config bytes into a list of records in file order and a
 * dictionary keyed by t_level. loadDataFromBin rebuilds both, and GetBin and the base getters read
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
namespace Data.Containers
{
	/// <summary>
	///神器途径等级配置表
	/// </summary>
	public class t_godweapon_levelContainer : BaseContainer
	{
		private List<t_godweapon_levelBean> list = new List<t_godweapon_levelBean>();
 		private Dictionary<int,t_godweapon_levelBean> map = new Dictionary<int,t_godweapon_levelBean>();
 		public Type BinType = typeof(t_godweapon_levelBean);
	
 		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
 		
 		/// <summary>
 		/// Looks up by t_level. An absent level is logged and returns null instead of throwing.
 		/// </summary>
 		public t_godweapon_levelBean GetBin(int key){
			if(map.ContainsKey(key))
				return map[key];
			UnityEngine.Debug.LogError("can not find Bin > t_godweapon_levelBean, id > " + key);
			return null;
		}
 		
 		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_godweapon_levelBean).Name);
			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream (bytes);
				try {
					while(stream.Available()!=0){
						t_godweapon_levelBean bin = new t_godweapon_levelBean();
						bin.LoadData(stream);
						list.Add(bin);
						// A repeated t_level makes Add throw. The catch logs it, and the records
						// read before that stay loaded.
						map.Add(bin.t_level,bin);
					}
				}
				catch(Exception e) {
					Debuger.Err ("import data error: " + e, typeof (t_godweapon_levelBean).Name);
				}
				stream.Close ();
			} else
				Debuger.Err ("找不到配置数据：" + typeof (t_godweapon_levelBean).Name + ".bytes");
            ResManager.Singleton.ReturnObj(typeof (t_godweapon_levelBean).Name + ".bytes");
		}
	}
}
