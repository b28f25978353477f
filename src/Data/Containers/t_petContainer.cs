/*
 * Loads t_petBean rows from binary config into a list kept in read order and a dictionary keyed by
 * t_pet_id. After loadDataFromBin has run, callers fetch one row through GetBin or the whole table
 * through getList and getMap.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_petContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_petBean);

		private List< t_petBean > list = new List<t_petBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< int,t_petBean > map = new Dictionary<int, t_petBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		public t_petBean GetBin( int key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_petBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		public void loadDataFromBin()
		{
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_petBean).Name;
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			if(data != null)
			{
				DataInputStream dis = new DataInputStream (data);
				try
				{
					while (dis.Available() != 0)
					{
						t_petBean bin = new t_petBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						// Because the row is listed before it is mapped, a duplicate t_pet_id
						// throws here with the row already in the list. The catch then ends the
						// load, and later rows are not read.
						this.map.Add(bin.t_pet_id, bin);
					}
				}
				catch (Exception e)
				{
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_petBean).Name});
				}
				
				dis.Close ();
			}
			else
			{
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_petBean).Name + ".bytes"});
			}
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
