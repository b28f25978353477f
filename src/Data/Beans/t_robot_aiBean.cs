/*
 * Holds one record of two ints and a string, which LoadData reads in that order.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_robot_aiBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_ai_type;

		public t_robot_aiBean()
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

		public int t_ai_type
		{
			set
			{
				this.m_t_ai_type = value;
			}
			get
			{
				return this.m_t_ai_type;
			}
		}

		public string t_par
		{
			set;
			get;
		}

		/// <summary>
		/// t_par is read last as a raw string. A null stream leaves it null and both ints 0.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.m_t_ai_type = dis.ReadInt();
				this.t_par = dis.ReadUTF();
			}
		}
	}
}
