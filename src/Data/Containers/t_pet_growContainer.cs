/*
 * Holds the t_pet_growBean table: each row is read from a binary stream and keyed by its int
 * t_pet_level. The list gives the rows in stored order, while the map serves GetBin.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_pet_growContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_pet_growBean);

		private List< t_pet_growBean > list = new List<t_pet_growBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< int,t_pet_growBean > map = new Dictionary<int, t_pet_growBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		public t_pet_growBean GetBin( int key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_pet_growBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		public void loadDataFromBin()
		{
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_pet_growBean).Name;
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			if(data != null)
			{
				// A single reader spans the whole blob. The loop below consumes it one row per
				// LoadData call until no bytes remain.
				DataInputStream dis = new DataInputStream (data);
				try
				{
					while (dis.Available() != 0)
					{
						t_pet_growBean bin = new t_pet_growBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						this.map.Add(bin.t_pet_level, bin);
					}
				}
				catch (Exception e)
				{
					// Logs the exception text together with the bean name. Rows read before the
					// failure stay loaded in both collections.
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_pet_growBean).Name});
				}
				
				dis.Close ();
			}
			else
			{
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_pet_growBean).Name + ".bytes"});
			}
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
