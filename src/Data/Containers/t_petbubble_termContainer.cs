/*
 * Keeps the t_petbubble_termBean config rows in read order in a list and by t_id in a dictionary.
 * loadDataFromBin rebuilds both from the blob named after the bean type; getList and getMap return
 * the same instances this class fills.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Data.Beans;
using UnityEngine;

namespace Data.Containers
{
	public class t_petbubble_termContainer : BaseContainer
	{
		public Type BinType
			= typeof(t_petbubble_termBean);

		private List< t_petbubble_termBean > list = new List<t_petbubble_termBean>();
		
		public override IList getList ()
		{
			return this.list;
		}
		
		private Dictionary< int,t_petbubble_termBean > map = new Dictionary<int, t_petbubble_termBean> ();
		
		public override IDictionary getMap ()
		{
			return this.map;
		}

		/// <summary>
		/// Uses ContainsKey before the indexer so that an absent id produces a logged error and
		/// null instead of KeyNotFoundException.
		/// </summary>
		public t_petbubble_termBean GetBin( int key )
		{
			if( !this.map.ContainsKey(key) )
			{
				Debug.LogError( "can not find Bin > t_petbubble_termBean, id > " + key );
				return null;
			}
			
			return this.map [key];
		}

		public void loadDataFromBin()
		{
			this.list.Clear ();
			this.map.Clear ();

			string binFileName = typeof(t_petbubble_termBean).Name;
			byte[] data = ConfigManager.Singleton.GetData(binFileName);
			if(data != null)
			{
				DataInputStream dis = new DataInputStream (data);
				try
				{
					// Stops when Available reports zero. If the blob is present but empty, no rows
					// are read and both collections remain empty.
					while (dis.Available() != 0)
					{
						t_petbubble_termBean bin = new t_petbubble_termBean();
						bin.LoadData( dis );
						this.list.Add (bin);
						this.map.Add(bin.t_id, bin);
					}
				}
				catch (Exception e)
				{
					Debuger.Err(new object[]{"import data error: " + e.ToString(), typeof(t_petbubble_termBean).Name});
				}
				
				dis.Close ();
			}
			else
			{
				Debuger.Err(new object[]{"找不到配置数据：" + typeof(t_petbubble_termBean).Name + ".bytes"});
			}
			ResManager.Singleton.ReturnObj(binFileName + ".bytes");
		}
	}
}
