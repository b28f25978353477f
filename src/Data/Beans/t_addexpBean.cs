/*
 * Holds one row pairing an int world level with an int exp addition, read in that order by
 * LoadData; a null stream leaves both at 0.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_addexpBean : BaseBin
	{
		
		private int m_t_world_level;
		public int t_world_level{
			get{return m_t_world_level;}
			set{m_t_world_level = value;}
		}
		
		private int m_t_exp_addition;
		public int t_exp_addition{
			get{return m_t_exp_addition;}
			set{m_t_exp_addition = value;}
		}
		
		public t_addexpBean()
		{
		}
			
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_world_level = dis.ReadInt();
				m_t_exp_addition = dis.ReadInt();

			}
		}
	}
}
