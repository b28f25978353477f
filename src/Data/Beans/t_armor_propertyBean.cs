/*
 * Holds one row linking an int armor part to a t_armor_power string, read int first then string; a
 * null stream reads nothing.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_armor_propertyBean : BaseBin
	{
		
		private int m_t_armor_part;
		public int t_armor_part{
			get{return m_t_armor_part;}
			set{m_t_armor_part = value;}
		}
		
		public string t_armor_power{get;set;}
		public t_armor_propertyBean()
		{
		}
			
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				m_t_armor_part = dis.ReadInt();
				t_armor_power = dis.ReadUTF();

			}
		}
	}
}
