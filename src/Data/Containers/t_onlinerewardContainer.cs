/*
 * Holds the t_onlinerewardBean config table in memory. loadDataFromBin fills a list in the order
 * the rows were read and a dictionary keyed by t_id. getList, getMap and GetBin only read those
 * collections, so any lookup made before loading finds nothing.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_onlinerewardContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_onlinerewardBean);

		private List< t_onlinerewardBean > list = new List<t_onlinerewardBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< int,t_onlinerewardBean > map = new Dictionary<int, t_onlinerewardBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		/// <summary>
		/// A missing key logs an error and returns null instead of throwing, so callers must check
		/// for null.
		/// </summary>
		public t_onlinerewardBean GetBin( int key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_onlinerewardBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		public void loadDataFromBin()
		{
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_onlinerewardBean).Name;
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			if(data != null)
			{
				DataInputStream dis = new DataInputStream (data);
				try
				{
					while (dis.Available() != 0)
					{
						t_onlinerewardBean bin = new t_onlinerewardBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						// The row is added to the list before the map. A repeated t_id makes Add
						// throw, the catch logs it, and reading stops. For example, ids 1, 2, 2
						// leave three rows in the list but two in the map.
						this.map.Add(bin.t_id, bin);
					}
				}
				catch (Exception e)
				{
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_onlinerewardBean).Name});
				}
				
				dis.Close ();
			}
			else
			{
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_onlinerewardBean).Name + ".bytes"});
			}
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
