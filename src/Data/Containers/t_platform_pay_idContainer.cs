/*
 * Loads t_platform_pay_idBean rows from binary config into a list kept in read order and a
 * dictionary keyed by t_id. Both collections are emptied at the start of each load, so the map
 * never holds rows from an earlier load alongside new ones.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_platform_pay_idContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_platform_pay_idBean);

		private List< t_platform_pay_idBean > list = new List<t_platform_pay_idBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< int,t_platform_pay_idBean > map = new Dictionary<int, t_platform_pay_idBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		/// <summary>
		/// Returns the mapped row for this key. If the key is absent, it logs the bean name and key
		/// and returns null.
		/// </summary>
		public t_platform_pay_idBean GetBin( int key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_platform_pay_idBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		public void loadDataFromBin()
		{
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_platform_pay_idBean).Name;
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			if(data != null)
			{
				DataInputStream dis = new DataInputStream (data);
				try
				{
					// Each iteration creates a fresh bean, fills it from the stream, and stores
					// the same instance in both collections.
					while (dis.Available() != 0)
					{
						t_platform_pay_idBean bin = new t_platform_pay_idBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						this.map.Add(bin.t_id, bin);
					}
				}
				catch (Exception e)
				{
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_platform_pay_idBean).Name});
				}
				
				dis.Close ();
			}
			else
			{
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_platform_pay_idBean).Name + ".bytes"});
			}
			// Runs even after a failed or missing load, with the type name plus ".bytes".
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
