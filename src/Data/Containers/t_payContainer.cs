/*
 * Keeps the t_payBean config table in a list in file order and a dictionary keyed by t_id, both
 * filled by loadDataFromBin. The untyped getList and getMap return these same instances, so
 * changes made through them are also seen by GetBin.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_payContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_payBean);

		private List< t_payBean > list = new List<t_payBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< int,t_payBean > map = new Dictionary<int, t_payBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		public t_payBean GetBin( int key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_payBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		public void loadDataFromBin()
		{
			// Clearing both collections first keeps them matched to each other on a reload.
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_payBean).Name;
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			if(data != null)
			{
				DataInputStream dis = new DataInputStream (data);
				try
				{
					while (dis.Available() != 0)
					{
						t_payBean bin = new t_payBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						this.map.Add(bin.t_id, bin);
					}
				}
				catch (Exception e)
				{
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_payBean).Name});
				}
				
				// Reached after the loop finishes or after the catch has logged, so the stream is
				// closed on both paths.
				dis.Close ();
			}
			else
			{
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_payBean).Name + ".bytes"});
			}
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
