/*
 * Reads t_pet_levelBean config into memory, listing the rows in read order and mapping them by
 * their int t_level. loadDataFromBin must run before GetBin or the getters return anything.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_pet_levelContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_pet_levelBean);

		private List< t_pet_levelBean > list = new List<t_pet_levelBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< int,t_pet_levelBean > map = new Dictionary<int, t_pet_levelBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		/// <summary>
		/// Looks a row up by t_level. A level with no row logs "can not find Bin" with the key and
		/// returns null.
		/// </summary>
		public t_pet_levelBean GetBin( int key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_pet_levelBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		public void loadDataFromBin()
		{
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_pet_levelBean).Name;
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			if(data != null)
			{
				DataInputStream dis = new DataInputStream (data);
				try
				{
					while (dis.Available() != 0)
					{
						t_pet_levelBean bin = new t_pet_levelBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						// t_level must be unique across rows: a second row with the same level
						// makes Add throw, and the catch stops further reading.
						this.map.Add(bin.t_level, bin);
					}
				}
				catch (Exception e)
				{
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_pet_levelBean).Name});
				}
				
				dis.Close ();
			}
			else
			{
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_pet_levelBean).Name + ".bytes"});
			}
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
