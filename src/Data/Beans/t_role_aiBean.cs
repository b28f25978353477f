/*
 * Holds one record of an int t_id and a string t_end_ai, which LoadData reads in that order. A
 * null stream reads neither.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_role_aiBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		public t_role_aiBean()
		{
		}

		public int t_id
		{
			set
			{
				this.m_t_id = value;
			}
			get
			{
				return this.m_t_id;
			}
		}

		public string t_end_ai
		{
			set;
			get;
		}

		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.t_end_ai = dis.ReadUTF();
			}
		}
	}
}
