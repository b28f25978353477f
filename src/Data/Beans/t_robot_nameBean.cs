/*
 * Holds one record of an int, a string and an int, which LoadData reads in that order.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_robot_nameBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_profession;

		public t_robot_nameBean()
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

		public string t_name
		{
			set;
			get;
		}

		public int t_profession
		{
			set
			{
				this.m_t_profession = value;
			}
			get
			{
				return this.m_t_profession;
			}
		}

		/// <summary>
		/// t_name sits between the two ints, so it must stay the second read. With a null stream it
		/// stays null and both ints stay 0.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.t_name = dis.ReadUTF();
				this.m_t_profession = dis.ReadInt();
			}
		}
	}
}
