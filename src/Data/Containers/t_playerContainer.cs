/*
 * Reads t_playerBean rows from binary config, keeping them in read order and indexing them by the
 * string field t_level. Because the key is text, a level must be passed as the exact string stored
 * in the data; GetBin(null) throws rather than logging.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_playerContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_playerBean);

		private List< t_playerBean > list = new List<t_playerBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< string,t_playerBean > map = new Dictionary<string, t_playerBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		public t_playerBean GetBin( string key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_playerBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		public void loadDataFromBin()
		{
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_playerBean).Name;
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			if(data != null)
			{
				DataInputStream dis = new DataInputStream (data);
				try
				{
					while (dis.Available() != 0)
					{
						t_playerBean bin = new t_playerBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						// A repeated t_level throws here after the row has been listed. The catch
						// logs the error and ends the load, leaving the list one row longer than
						// the map.
						this.map.Add(bin.t_level, bin);
					}
				}
				catch (Exception e)
				{
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_playerBean).Name});
				}
				
				dis.Close ();
			}
			else
			{
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_playerBean).Name + ".bytes"});
			}
			// Hands "<name>.bytes" back to ResManager on every path through this method.
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
