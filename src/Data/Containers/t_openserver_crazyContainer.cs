/*
 * Loads the t_openserver_crazyBean rows from a binary config blob into a list kept in read order
 * and a dictionary keyed by t_id. Both collections are cleared at the start, so calling
 * loadDataFromBin again replaces the rows rather than appending to them.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_openserver_crazyContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_openserver_crazyBean);

		private List< t_openserver_crazyBean > list = new List<t_openserver_crazyBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< int,t_openserver_crazyBean > map = new Dictionary<int, t_openserver_crazyBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		public t_openserver_crazyBean GetBin( int key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_openserver_crazyBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		public void loadDataFromBin()
		{
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_openserver_crazyBean).Name;
			// The blob is requested by the bean's type name alone. The ".bytes" suffix appears
			// only in the error text and in the ReturnObj call.
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			if(data != null)
			{
				DataInputStream dis = new DataInputStream (data);
				try
				{
					while (dis.Available() != 0)
					{
						t_openserver_crazyBean bin = new t_openserver_crazyBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						this.map.Add(bin.t_id, bin);
					}
				}
				catch (Exception e)
				{
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_openserver_crazyBean).Name});
				}
				
				dis.Close ();
			}
			else
			{
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_openserver_crazyBean).Name + ".bytes"});
			}
			// Runs whether or not data was found, handing "<name>.bytes" back to ResManager.
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
