/*
 * Holds one armor stage row of three ints: stage, upgrade limits and gem limits.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_armor_stageBean : BaseBin
	{
		
		private int m_t_stage;
		public int t_stage{
			get{return m_t_stage;}
			set{m_t_stage = value;}
		}
		
		private int m_t_upgrade_limits;
		public int t_upgrade_limits{
			get{return m_t_upgrade_limits;}
			set{m_t_upgrade_limits = value;}
		}
		
		private int m_t_gem_limits;
		public int t_gem_limits{
			get{return m_t_gem_limits;}
			set{m_t_gem_limits = value;}
		}
		
		public t_armor_stageBean()
		{
		}
			
		/// <summary>
		/// Reads the three ints in declaration order with no range checks; a null stream leaves all
		/// three at 0.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_stage = dis.ReadInt();
				m_t_upgrade_limits = dis.ReadInt();
				m_t_gem_limits = dis.ReadInt();

			}
		}
	}
}
