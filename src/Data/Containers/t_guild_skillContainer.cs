/*
 * Loads t_guild_skillBean records from config bytes into a list and a dictionary keyed by the
 * string field t_skill_id. Lookups here therefore take a string, not an int.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;
namespace Data.Containers
{
	/// <summary>
	///公会技能表
	/// </summary>
	public class t_guild_skillContainer : BaseContainer
	{
		private List<t_guild_skillBean> list = new List<t_guild_skillBean>();
 		private Dictionary<string,t_guild_skillBean> map = new Dictionary<string,t_guild_skillBean>();
 		public Type BinType = typeof(t_guild_skillBean);
	
 		public override IList getList(){
			return list;
		}
		
		public override IDictionary getMap(){
			return map;
		}
 		
 		/// <summary>
 		/// The dictionary uses the default string comparison, so the key must match t_skill_id
 		/// exactly, including case.
 		/// </summary>
 		public t_guild_skillBean GetBin(string key){
			if(map.ContainsKey(key))
				return map[key];
			UnityEngine.Debug.LogError("can not find Bin > t_guild_skillBean, id > " + key);
			return null;
		}
 		
 		public void loadDataFromBin(){
			list.Clear();
			map.Clear();
			byte[] bytes = ConfigManager.Singleton.GetData(typeof(t_guild_skillBean).Name);
			if (bytes != null)
			{
				DataInputStream stream = new DataInputStream (bytes);
				try {
					while(stream.Available()!=0){
						t_guild_skillBean bin = new t_guild_skillBean();
						bin.LoadData(stream);
						list.Add(bin);
						// A null or repeated t_skill_id makes Add throw, and either way the catch
						// ends the load there.
						map.Add(bin.t_skill_id,bin);
					}
				}
				catch(Exception e) {
					Debuger.Err ("import data error: " + e, typeof (t_guild_skillBean).Name);
				}
				stream.Close ();
			} else
				Debuger.Err ("找不到配置数据：" + typeof (t_guild_skillBean).Name + ".bytes");
            ResManager.Singleton.ReturnObj(typeof (t_guild_skillBean).Name + ".bytes");
		}
	}
}
