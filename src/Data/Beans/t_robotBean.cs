/*
 * Holds one table record of twenty-five columns, fourteen ints and eleven strings, which LoadData
 * reads in one pass. Int columns sit in private backing fields that LoadData assigns directly,
 * bypassing the property setters. String columns are auto-properties assigned through their
 * setters. Every property also has a public setter, so values can be changed after loading without
 * touching the stream.
 */
using UnityEngine;

namespace Data.Beans
{
    public class t_robotBean : Data.Containers.BaseBin
	{
		private int m_t_id;

		private int m_t_robot_job;

		private int m_t_robot_evolve;

		private int m_t_robot_level;

		private int m_t_pk_pattern;

		private int m_t_vip;

		private int m_t_title;

		private int m_t_ai_pro;

		private int m_t_death_ai;

		private int m_t_can_drop;

		private int m_t_camp;

		private int m_t_arena_type;

		private int m_t_start_ranking;

		private int m_t_end_ranking;

		public t_robotBean()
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

		public int t_robot_job
		{
			set
			{
				this.m_t_robot_job = value;
			}
			get
			{
				return this.m_t_robot_job;
			}
		}

		public int t_robot_evolve
		{
			set
			{
				this.m_t_robot_evolve = value;
			}
			get
			{
				return this.m_t_robot_evolve;
			}
		}

		public int t_robot_level
		{
			set
			{
				this.m_t_robot_level = value;
			}
			get
			{
				return this.m_t_robot_level;
			}
		}

		/// <summary>
		/// Stored as the raw string read from the stream. Nothing in this class splits or parses
		/// it, and the same holds for the other string columns.
		/// </summary>
		public string t_equip_id
		{
			set;
			get;
		}

		public string t_equip_improved_level
		{
			set;
			get;
		}

		public string t_pet_id
		{
			set;
			get;
		}

		public string t_ride
		{
			set;
			get;
		}

		public string t_wings
		{
			set;
			get;
		}

		public string t_skill
		{
			set;
			get;
		}

		public string t_facade
		{
			set;
			get;
		}

		public string t_blood
		{
			set;
			get;
		}

		public int t_pk_pattern
		{
			set
			{
				this.m_t_pk_pattern = value;
			}
			get
			{
				return this.m_t_pk_pattern;
			}
		}

		public int t_vip
		{
			set
			{
				this.m_t_vip = value;
			}
			get
			{
				return this.m_t_vip;
			}
		}

		public int t_title
		{
			set
			{
				this.m_t_title = value;
			}
			get
			{
				return this.m_t_title;
			}
		}

		public string t_soul
		{
			set;
			get;
		}

		/// <summary>
		/// t_robot_ai is a string, while t_ai_pro right after it and t_death_ai later on are ints.
		/// Because the types differ, each must keep its own ReadUTF or ReadInt call.
		/// </summary>
		public string t_robot_ai
		{
			set;
			get;
		}

		public int t_ai_pro
		{
			set
			{
				this.m_t_ai_pro = value;
			}
			get
			{
				return this.m_t_ai_pro;
			}
		}

		public string t_robot_death
		{
			set;
			get;
		}

		public int t_death_ai
		{
			set
			{
				this.m_t_death_ai = value;
			}
			get
			{
				return this.m_t_death_ai;
			}
		}

		public int t_can_drop
		{
			set
			{
				this.m_t_can_drop = value;
			}
			get
			{
				return this.m_t_can_drop;
			}
		}

		public int t_camp
		{
			set
			{
				this.m_t_camp = value;
			}
			get
			{
				return this.m_t_camp;
			}
		}

		public int t_arena_type
		{
			set
			{
				this.m_t_arena_type = value;
			}
			get
			{
				return this.m_t_arena_type;
			}
		}

		public int t_start_ranking
		{
			set
			{
				this.m_t_start_ranking = value;
			}
			get
			{
				return this.m_t_start_ranking;
			}
		}

		public int t_end_ranking
		{
			set
			{
				this.m_t_end_ranking = value;
			}
			get
			{
				return this.m_t_end_ranking;
			}
		}

		/// <summary>
		/// The reads run in stream order: four leading ints, eight strings from t_equip_id to
		/// t_blood, three ints, two strings, t_ai_pro, t_robot_death and then six trailing ints.
		/// Reordering, adding or removing a line shifts every later field out of place without
		/// raising any error here. A null stream skips all reads, leaving the ints 0 and the
		/// strings null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				this.m_t_id = dis.ReadInt();
				this.m_t_robot_job = dis.ReadInt();
				this.m_t_robot_evolve = dis.ReadInt();
				this.m_t_robot_level = dis.ReadInt();
				this.t_equip_id = dis.ReadUTF();
				this.t_equip_improved_level = dis.ReadUTF();
				this.t_pet_id = dis.ReadUTF();
				this.t_ride = dis.ReadUTF();
				this.t_wings = dis.ReadUTF();
				this.t_skill = dis.ReadUTF();
				this.t_facade = dis.ReadUTF();
				this.t_blood = dis.ReadUTF();
				this.m_t_pk_pattern = dis.ReadInt();
				this.m_t_vip = dis.ReadInt();
				this.m_t_title = dis.ReadInt();
				this.t_soul = dis.ReadUTF();
				this.t_robot_ai = dis.ReadUTF();
				this.m_t_ai_pro = dis.ReadInt();
				this.t_robot_death = dis.ReadUTF();
				this.m_t_death_ai = dis.ReadInt();
				this.m_t_can_drop = dis.ReadInt();
				this.m_t_camp = dis.ReadInt();
				this.m_t_arena_type = dis.ReadInt();
				this.m_t_start_ranking = dis.ReadInt();
				this.m_t_end_ranking = dis.ReadInt();
			}
		}
	}
}
