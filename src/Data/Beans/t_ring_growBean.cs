/*
 * Holds one table record that LoadData reads as three int columns, three strings and then a final
 * int, t_level. The record has no t_id field, and its first column read is t_ring_equipt.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_ring_growBean : Data.Containers.BaseBin
	{
		private int m_t_ring_equipt;

		private int m_t_nextlevel_id;

		private int m_t_cost;

		private int m_t_level;

		public t_ring_growBean()
		{
		}

		public int t_ring_equipt
		{
			set
			{
				this.m_t_ring_equipt = value;
			}
			get
			{
				return this.m_t_ring_equipt;
			}
		}

		public int t_nextlevel_id
		{
			set
			{
				this.m_t_nextlevel_id = value;
			}
			get
			{
				return this.m_t_nextlevel_id;
			}
		}

		public int t_cost
		{
			set
			{
				this.m_t_cost = value;
			}
			get
			{
				return this.m_t_cost;
			}
		}

		public string t_ring_tool
		{
			set;
			get;
		}

		public string t_property
		{
			set;
			get;
		}

		public string t_star
		{
			set;
			get;
		}

		public int t_level
		{
			set
			{
				this.m_t_level = value;
			}
			get
			{
				return this.m_t_level;
			}
		}

		/// <summary>
		/// Reads in the fixed order int, int, int, string, string, string, int. t_level is read
		/// last, after the three strings rather than next to the other ints. A null stream skips
		/// all reads and leaves the defaults.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_ring_equipt = dis.ReadInt();
				this.m_t_nextlevel_id = dis.ReadInt();
				this.m_t_cost = dis.ReadInt();
				this.t_ring_tool = dis.ReadUTF();
				this.t_property = dis.ReadUTF();
				this.t_star = dis.ReadUTF();
				this.m_t_level = dis.ReadInt();
			}
		}
	}
}
