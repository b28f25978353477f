/*
 * Holds one table record of fifteen columns, eight ints and seven strings, that LoadData fills in
 * a single pass. After t_times come two parallel groups, normal and perfect, and each group is a
 * cost string, a reward string and two ints. The groups are followed by t_extra_times and
 * t_extra_cost. Int columns are stored in private backing fields, and the strings are
 * auto-properties kept exactly as read.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_resources_retriveBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_activity_id;

		private int m_t_times;

		private int m_t_rune_normal;

		private int m_t_time_normal;

		private int m_t_rune_perfect;

		private int m_t_time_perfect;

		private int m_t_extra_times;

		public t_resources_retriveBean()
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

		public int t_activity_id
		{
			set
			{
				this.m_t_activity_id = value;
			}
			get
			{
				return this.m_t_activity_id;
			}
		}

		public string t_name
		{
			set;
			get;
		}

		public string t_level
		{
			set;
			get;
		}

		public int t_times
		{
			set
			{
				this.m_t_times = value;
			}
			get
			{
				return this.m_t_times;
			}
		}

		public string t_cost_normal
		{
			set;
			get;
		}

		public string t_reward_normal
		{
			set;
			get;
		}

		public int t_rune_normal
		{
			set
			{
				this.m_t_rune_normal = value;
			}
			get
			{
				return this.m_t_rune_normal;
			}
		}

		public int t_time_normal
		{
			set
			{
				this.m_t_time_normal = value;
			}
			get
			{
				return this.m_t_time_normal;
			}
		}

		public string t_cost_perfect
		{
			set;
			get;
		}

		public string t_reward_perfect
		{
			set;
			get;
		}

		public int t_rune_perfect
		{
			set
			{
				this.m_t_rune_perfect = value;
			}
			get
			{
				return this.m_t_rune_perfect;
			}
		}

		public int t_time_perfect
		{
			set
			{
				this.m_t_time_perfect = value;
			}
			get
			{
				return this.m_t_time_perfect;
			}
		}

		public int t_extra_times
		{
			set
			{
				this.m_t_extra_times = value;
			}
			get
			{
				return this.m_t_extra_times;
			}
		}

		public string t_extra_cost
		{
			set;
			get;
		}

		/// <summary>
		/// Each read takes the next value in the stream, so this sequence is the record layout. The
		/// normal group must stay before the perfect group, and within each group the strings come
		/// before the ints. Inserting or dropping a line misaligns every later field, and a null
		/// stream sets no field at all.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.m_t_activity_id = dis.ReadInt();
				this.t_name = dis.ReadUTF();
				this.t_level = dis.ReadUTF();
				this.m_t_times = dis.ReadInt();
				this.t_cost_normal = dis.ReadUTF();
				this.t_reward_normal = dis.ReadUTF();
				this.m_t_rune_normal = dis.ReadInt();
				this.m_t_time_normal = dis.ReadInt();
				this.t_cost_perfect = dis.ReadUTF();
				this.t_reward_perfect = dis.ReadUTF();
				this.m_t_rune_perfect = dis.ReadInt();
				this.m_t_time_perfect = dis.ReadInt();
				this.m_t_extra_times = dis.ReadInt();
				this.t_extra_cost = dis.ReadUTF();
			}
		}
	}
}
