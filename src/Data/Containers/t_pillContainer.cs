/*
 * Holds the t_pillBean config table: loadDataFromBin reads the rows from a binary blob into a list
 * in read order and a dictionary keyed by the int t_pill_id. GetBin and the getters read these
 * collections afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_pillContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_pillBean);

		private List< t_pillBean > list = new List<t_pillBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< int,t_pillBean > map = new Dictionary<int, t_pillBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		public t_pillBean GetBin( int key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_pillBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		public void loadDataFromBin()
		{
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_pillBean).Name;
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			if(data != null)
			{
				DataInputStream dis = new DataInputStream (data);
				try
				{
					while (dis.Available() != 0)
					{
						t_pillBean bin = new t_pillBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						// If LoadData succeeds but the t_pill_id is already mapped, Add throws.
						// The catch then logs the error and no further rows are read.
						this.map.Add(bin.t_pill_id, bin);
					}
				}
				catch (Exception e)
				{
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_pillBean).Name});
				}
				
				dis.Close ();
			}
			else
			{
				// Logs the expected "<name>.bytes" file name when ConfigManager returns no data
				// for the type name.
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_pillBean).Name + ".bytes"});
			}
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
