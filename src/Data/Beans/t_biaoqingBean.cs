/*
 * Holds one row with an int t_ID and three strings (name, emoji, texture), read in that order by
 * LoadData; a null stream reads nothing.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_biaoqingBean : BaseBin
	{
		
		private int m_t_ID;
		public int t_ID{
			get{return m_t_ID;}
			set{m_t_ID = value;}
		}
		
		public string t_name{get;set;}

		public string t_emoji{get;set;}

		public string t_texture{get;set;}
		public t_biaoqingBean()
		{
		}
			
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_ID = dis.ReadInt();
				t_name = dis.ReadUTF();
				t_emoji = dis.ReadUTF();
				t_texture = dis.ReadUTF();

			}
		}
	}
}
