/*
 * Holds one table record of six int columns and one string column, filled by LoadData. Int values
 * live in private backing fields that LoadData sets directly, while t_property is an auto-property
 * kept as read.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_runeBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_type;

		private int m_t_property_type;

		private int m_t_unlock;

		private int m_t_soulgem_decomp0se;

		private int m_t_rate;

		public t_runeBean()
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

		public int t_type
		{
			set
			{
				this.m_t_type = value;
			}
			get
			{
				return this.m_t_type;
			}
		}

		public int t_property_type
		{
			set
			{
				this.m_t_property_type = value;
			}
			get
			{
				return this.m_t_property_type;
			}
		}

		public string t_property
		{
			set;
			get;
		}

		public int t_unlock
		{
			set
			{
				this.m_t_unlock = value;
			}
			get
			{
				return this.m_t_unlock;
			}
		}

		public int t_soulgem_decomp0se
		{
			set
			{
				this.m_t_soulgem_decomp0se = value;
			}
			get
			{
				return this.m_t_soulgem_decomp0se;
			}
		}

		public int t_rate
		{
			set
			{
				this.m_t_rate = value;
			}
			get
			{
				return this.m_t_rate;
			}
		}

		/// <summary>
		/// Reads three ints, then the string t_property, then three more ints. Moving t_property
		/// changes which int lands in which field. A null stream reads nothing and leaves the ints
		/// 0 and t_property null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.m_t_type = dis.ReadInt();
				this.m_t_property_type = dis.ReadInt();
				this.t_property = dis.ReadUTF();
				this.m_t_unlock = dis.ReadInt();
				this.m_t_soulgem_decomp0se = dis.ReadInt();
				this.m_t_rate = dis.ReadInt();
			}
		}
	}
}
