/*
 * Holds one armor growth row: level, exp need, exp, a bonus string, gold need, then two strings,
 * loaded by LoadData in that order.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_armor_growBean : BaseBin
	{
		
		private int m_t_armor_level;
		public int t_armor_level{
			get{return m_t_armor_level;}
			set{m_t_armor_level = value;}
		}
		
		private int m_t_armor_expneed;
		public int t_armor_expneed{
			get{return m_t_armor_expneed;}
			set{m_t_armor_expneed = value;}
		}
		
		private int m_t_armor_exp;
		public int t_armor_exp{
			get{return m_t_armor_exp;}
			set{m_t_armor_exp = value;}
		}
		
		public string t_armor_expbonus{get;set;}

		private int m_t_armor_goldneed;
		public int t_armor_goldneed{
			get{return m_t_armor_goldneed;}
			set{m_t_armor_goldneed = value;}
		}
		
		public string t_armor_property{get;set;}

		public string t_aomor_LED{get;set;}
		public t_armor_growBean()
		{
		}
			
		/// <summary>
		/// The string t_armor_expbonus sits at position 4 between ints, so the int/string pattern
		/// is irregular and moving any read misaligns the rest. A null stream leaves every field at
		/// its default.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_armor_level = dis.ReadInt();
				m_t_armor_expneed = dis.ReadInt();
				m_t_armor_exp = dis.ReadInt();
				t_armor_expbonus = dis.ReadUTF();
				m_t_armor_goldneed = dis.ReadInt();
				t_armor_property = dis.ReadUTF();
				t_aomor_LED = dis.ReadUTF();

			}
		}
	}
}
