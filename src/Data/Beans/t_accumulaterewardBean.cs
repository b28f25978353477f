/*
 * Holds one row of the accumulate reward table, four ints and two strings, filled in a single
 * sequential pass by LoadData.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_accumulaterewardBean : BaseBin
	{
		
		private int m_t_id;
		public int t_id{
			get{return m_t_id;}
			set{m_t_id = value;}
		}
		
		private int m_t_accumulateday;
		public int t_accumulateday{
			get{return m_t_accumulateday;}
			set{m_t_accumulateday = value;}
		}
		
		public string t_accumulateitem{get;set;}

		private int m_t_accumulateviplv;
		public int t_accumulateviplv{
			get{return m_t_accumulateviplv;}
			set{m_t_accumulateviplv = value;}
		}
		
		private int m_t_accumulatevipnumber;
		public int t_accumulatevipnumber{
			get{return m_t_accumulatevipnumber;}
			set{m_t_accumulatevipnumber = value;}
		}
		
		public string t_accumulatetxt{get;set;}
		public t_accumulaterewardBean()
		{
		}
			
		/// <summary>
		/// Reads int, int, string, int, int, string in declaration order; position alone decides
		/// which value lands where, so reordering a read shifts every later field. A null stream
		/// leaves ints at 0 and strings null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_accumulateday = dis.ReadInt();
				t_accumulateitem = dis.ReadUTF();
				m_t_accumulateviplv = dis.ReadInt();
				m_t_accumulatevipnumber = dis.ReadInt();
				t_accumulatetxt = dis.ReadUTF();

			}
		}
	}
}
