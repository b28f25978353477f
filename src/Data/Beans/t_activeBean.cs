/*
 * Holds one active-level table row of three ints and one trailing string, loaded by LoadData.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_activeBean : BaseBin
	{
		
		private int m_t_active_level;
		public int t_active_level{
			get{return m_t_active_level;}
			set{m_t_active_level = value;}
		}
		
		private int m_t_active_exp;
		public int t_active_exp{
			get{return m_t_active_exp;}
			set{m_t_active_exp = value;}
		}
		
		private int m_t_skin_active;
		public int t_skin_active{
			get{return m_t_skin_active;}
			set{m_t_skin_active = value;}
		}
		
		public string t_active_provide{get;set;}
		public t_activeBean()
		{
		}
			
		/// <summary>
		/// Three ReadInt calls then one ReadUTF, matching declaration order; a null stream is
		/// skipped and every field keeps its default.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_active_level = dis.ReadInt();
				m_t_active_exp = dis.ReadInt();
				m_t_skin_active = dis.ReadInt();
				t_active_provide = dis.ReadUTF();

			}
		}
	}
}
