/*
 * Loads the t_petmonster_languageBean table from binary config into a list kept in read order and
 * a dictionary keyed by t_id. GetBin serves single lookups; getList and getMap expose the whole
 * table through the untyped BaseContainer overrides.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_petmonster_languageContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_petmonster_languageBean);

		private List< t_petmonster_languageBean > list = new List<t_petmonster_languageBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< int,t_petmonster_languageBean > map = new Dictionary<int, t_petmonster_languageBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		public t_petmonster_languageBean GetBin( int key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_petmonster_languageBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		/// <summary>
		/// Clears, reads and indexes every row. Any exception during reading is logged rather than
		/// rethrown, so the caller cannot tell a partial load from a complete one.
		/// </summary>
		public void loadDataFromBin()
		{
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_petmonster_languageBean).Name;
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			if(data != null)
			{
				DataInputStream dis = new DataInputStream (data);
				try
				{
					while (dis.Available() != 0)
					{
						t_petmonster_languageBean bin = new t_petmonster_languageBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						// Map entries must have unique t_id values. A repeat throws, leaving that
						// row in the list but not in the map.
						this.map.Add(bin.t_id, bin);
					}
				}
				catch (Exception e)
				{
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_petmonster_languageBean).Name});
				}
				
				dis.Close ();
			}
			else
			{
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_petmonster_languageBean).Name + ".bytes"});
			}
			// Called on both the found and the missing-data paths.
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
