/*
 * Holds one authority row: an int id, a string authority type and an int person number, read in
 * that order by LoadData, which skips a null stream.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_authorityBean : BaseBin
	{
		
		private int m_t_id;
		public int t_id{
			get{return m_t_id;}
			set{m_t_id = value;}
		}
		
		public string t_authority_type{get;set;}

		private int m_t_person_number;
		public int t_person_number{
			get{return m_t_person_number;}
			set{m_t_person_number = value;}
		}
		
		public t_authorityBean()
		{
		}
			
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_authority_type = dis.ReadUTF();
				m_t_person_number = dis.ReadInt();

			}
		}
	}
}
