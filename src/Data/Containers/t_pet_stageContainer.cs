/*
 * Loads t_pet_stageBean rows from binary config into a list kept in read order and a dictionary
 * keyed by the string t_stage_id. Reloading clears both collections first, and a missing blob
 * leaves them empty with an error logged.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_pet_stageContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_pet_stageBean);

		private List< t_pet_stageBean > list = new List<t_pet_stageBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< string,t_pet_stageBean > map = new Dictionary<string, t_pet_stageBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		/// <summary>
		/// With string keys, a null key makes ContainsKey throw ArgumentNullException before
		/// anything is logged. Any other absent key returns null.
		/// </summary>
		public t_pet_stageBean GetBin( string key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_pet_stageBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		public void loadDataFromBin()
		{
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_pet_stageBean).Name;
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			if(data != null)
			{
				DataInputStream dis = new DataInputStream (data);
				try
				{
					while (dis.Available() != 0)
					{
						t_pet_stageBean bin = new t_pet_stageBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						// A duplicate t_stage_id throws after the row is already in the list. The
						// catch then stops the load.
						this.map.Add(bin.t_stage_id, bin);
					}
				}
				catch (Exception e)
				{
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_pet_stageBean).Name});
				}
				
				dis.Close ();
			}
			else
			{
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_pet_stageBean).Name + ".bytes"});
			}
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
