/*
 * Turns the t_perfect_propertyBean binary config into objects held twice: once per row in read
 * order, and once per t_id for lookup. In this class, loadDataFromBin is the only writer of both
 * collections; the getters and GetBin only read them.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_perfect_propertyContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_perfect_propertyBean);

		private List< t_perfect_propertyBean > list = new List<t_perfect_propertyBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< int,t_perfect_propertyBean > map = new Dictionary<int, t_perfect_propertyBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		/// <summary>
		/// A missing key logs an error and yields null. For example, GetBin(7) returns null when no
		/// row with t_id 7 was loaded.
		/// </summary>
		public t_perfect_propertyBean GetBin( int key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_perfect_propertyBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		public void loadDataFromBin()
		{
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_perfect_propertyBean).Name;
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			// When the blob is null, parsing is skipped, the missing "<name>.bytes" is logged, and
			// both collections stay empty after the Clear calls above.
			if(data != null)
			{
				DataInputStream dis = new DataInputStream (data);
				try
				{
					while (dis.Available() != 0)
					{
						t_perfect_propertyBean bin = new t_perfect_propertyBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						this.map.Add(bin.t_id, bin);
					}
				}
				catch (Exception e)
				{
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_perfect_propertyBean).Name});
				}
				
				dis.Close ();
			}
			else
			{
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_perfect_propertyBean).Name + ".bytes"});
			}
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
