/*
 * Holds one table record of five int columns and one string column, filled by LoadData and
 * readable or overwritable through its properties.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_reinBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_rein_lv;

		private int m_t_rein_exp;

		private int m_t_rein_name;

		private int m_t_skillget;

		public t_reinBean()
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

		public int t_rein_lv
		{
			set
			{
				this.m_t_rein_lv = value;
			}
			get
			{
				return this.m_t_rein_lv;
			}
		}

		public int t_rein_exp
		{
			set
			{
				this.m_t_rein_exp = value;
			}
			get
			{
				return this.m_t_rein_exp;
			}
		}

		public int t_rein_name
		{
			set
			{
				this.m_t_rein_name = value;
			}
			get
			{
				return this.m_t_rein_name;
			}
		}

		public string t_next_attribute
		{
			set;
			get;
		}

		public int t_skillget
		{
			set
			{
				this.m_t_skillget = value;
			}
			get
			{
				return this.m_t_skillget;
			}
		}

		/// <summary>
		/// The one string, t_next_attribute, is the fifth field, between t_rein_name and
		/// t_skillget, and moving it breaks every read after it. Nothing is read for a null stream,
		/// so the ints remain 0 and the string stays null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.m_t_rein_lv = dis.ReadInt();
				this.m_t_rein_exp = dis.ReadInt();
				this.m_t_rein_name = dis.ReadInt();
				this.t_next_attribute = dis.ReadUTF();
				this.m_t_skillget = dis.ReadInt();
			}
		}
	}
}
