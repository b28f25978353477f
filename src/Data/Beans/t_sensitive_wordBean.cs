/*
 * Holds one record of an int t_id and a string t_name, which LoadData reads in that order. A null
 * stream leaves t_id 0 and t_name null.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_sensitive_wordBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		public t_sensitive_wordBean()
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

		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.t_name = dis.ReadUTF();
			}
		}
	}
}
