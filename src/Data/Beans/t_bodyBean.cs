/*
 * Holds one row with an int id and three strings, t_name, t_body_tuji and t_body_tubiao, read in
 * that order by LoadData; a null stream reads nothing.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_bodyBean : BaseBin
	{
		
		private int m_t_id;
		public int t_id{
			get{return m_t_id;}
			set{m_t_id = value;}
		}
		
		public string t_name{get;set;}

		public string t_body_tuji{get;set;}

		public string t_body_tubiao{get;set;}
		public t_bodyBean()
		{
		}
			
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				t_body_tuji = dis.ReadUTF();
				t_body_tubiao = dis.ReadUTF();

			}
		}
	}
}
