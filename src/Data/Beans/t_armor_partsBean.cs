/*
 * Holds one armor part row, an int id and two strings, read by LoadData in that order; a null
 * stream reads nothing.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_armor_partsBean : BaseBin
	{
		
		private int m_t_id;
		public int t_id{
			get{return m_t_id;}
			set{m_t_id = value;}
		}
		
		public string t_name{get;set;}

		public string t_source{get;set;}
		public t_armor_partsBean()
		{
		}
			
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				t_source = dis.ReadUTF();

			}
		}
	}
}
