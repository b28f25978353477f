/*
 * Reads t_petrideBean rows from binary config and indexes them by the string field t_id while also
 * keeping them in read order. Lookups compare the key text exactly using the default string
 * comparer.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_petrideContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_petrideBean);

		private List< t_petrideBean > list = new List<t_petrideBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< string,t_petrideBean > map = new Dictionary<string, t_petrideBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		/// <summary>
		/// A null key throws from ContainsKey. Any other key that is not loaded logs an error and
		/// returns null.
		/// </summary>
		public t_petrideBean GetBin( string key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_petrideBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		public void loadDataFromBin()
		{
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_petrideBean).Name;
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			if(data != null)
			{
				// The reader is closed after the try/catch whether the loop ended normally or
				// through a logged exception.
				DataInputStream dis = new DataInputStream (data);
				try
				{
					while (dis.Available() != 0)
					{
						t_petrideBean bin = new t_petrideBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						this.map.Add(bin.t_id, bin);
					}
				}
				catch (Exception e)
				{
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_petrideBean).Name});
				}
				
				dis.Close ();
			}
			else
			{
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_petrideBean).Name + ".bytes"});
			}
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
