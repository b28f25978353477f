/*
 * Reads t_partBean rows from binary config, keeping them in read order and indexing them by the
 * string field t_part_level. Because the key is a string compared with the default comparer,
 * GetBin matches exact text only, so "1" and "01" are separate keys.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_partContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_partBean);

		private List< t_partBean > list = new List<t_partBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< string,t_partBean > map = new Dictionary<string, t_partBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		public t_partBean GetBin( string key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_partBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		public void loadDataFromBin()
		{
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_partBean).Name;
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			if(data != null)
			{
				DataInputStream dis = new DataInputStream (data);
				try
				{
					// Each pass builds one row from the stream until Available reports zero. An
					// exception inside LoadData ends the loop but keeps the rows already added.
					while (dis.Available() != 0)
					{
						t_partBean bin = new t_partBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						this.map.Add(bin.t_part_level, bin);
					}
				}
				catch (Exception e)
				{
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_partBean).Name});
				}
				
				dis.Close ();
			}
			else
			{
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_partBean).Name + ".bytes"});
			}
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
