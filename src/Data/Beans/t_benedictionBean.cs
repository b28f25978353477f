/*
 * Holds one row of two ints, t_dangqianzhi and t_max, followed by two strings, t_diji and t_gaoji,
 * all read in that order by LoadData.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_benedictionBean : BaseBin
	{
		
		private int m_t_dangqianzhi;
		public int t_dangqianzhi{
			get{return m_t_dangqianzhi;}
			set{m_t_dangqianzhi = value;}
		}
		
		private int m_t_max;
		public int t_max{
			get{return m_t_max;}
			set{m_t_max = value;}
		}
		
		public string t_diji{get;set;}

		public string t_gaoji{get;set;}
		public t_benedictionBean()
		{
		}
			
		/// <summary>
		/// A null stream leaves the row at its defaults.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_dangqianzhi = dis.ReadInt();
				m_t_max = dis.ReadInt();
				t_diji = dis.ReadUTF();
				t_gaoji = dis.ReadUTF();

			}
		}
	}
}
