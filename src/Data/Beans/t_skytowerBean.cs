using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One row of the tower challenge table: ten ints and eight strings, eighteen values in all.
	/// </summary>
	public class t_skytowerBean : BaseBin
	{
		private int m_t_id;
		private int m_t_skytower_top;
		private int m_t_skytower_map;
		private int m_t_skytower_monster;
		private int m_t_skytower_time;
		private int m_t_skytower_wintime;
		private int m_t_dayreward;
		private int m_t_skytower_god;
		private int m_t_skytower_boss;
		private int m_t_skytower_power;

		// `t_id` int NOT NULL DEFAULT '0',
		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		// `t_skytower_top` int NOT NULL,
		public int t_skytower_top
		{
			get { return m_t_skytower_top; }
			set { m_t_skytower_top = value; }
		}

		// `t_skytower_map` int NOT NULL,
		public int t_skytower_map
		{
			get { return m_t_skytower_map; }
			set { m_t_skytower_map = value; }
		}

		// `t_skytower_monster` int NOT NULL,
		public int t_skytower_monster
		{
			get { return m_t_skytower_monster; }
			set { m_t_skytower_monster = value; }
		}

		// `t_skytower_time` int NOT NULL,
		public int t_skytower_time
		{
			get { return m_t_skytower_time; }
			set { m_t_skytower_time = value; }
		}

		// `t_skytower_wintime` int NOT NULL,
		public int t_skytower_wintime
		{
			get { return m_t_skytower_wintime; }
			set { m_t_skytower_wintime = value; }
		}

		// `t_dayreward` int NOT NULL,
		public int t_dayreward
		{
			get { return m_t_dayreward; }
			set { m_t_dayreward = value; }
		}

		// `t_dayreward_number` varchar(100) NOT NULL,
		public string t_dayreward_number
		{
			get ;
			set;
		}

		// `t_skytower_god` int NOT NULL,
		public int t_skytower_god
		{
			get { return m_t_skytower_god; }
			set { m_t_skytower_god = value; }
		}

		// `t_bonus` varchar(100) NOT NULL,
		public string t_bonus
		{
			get ;
			set;
		}

		// `t_skytower_first` varchar(256) NOT NULL,
		public string t_skytower_first
		{
			get ;
			set;
		}

		// `t_skytower_reward` varchar(256) NOT NULL,
		public string t_skytower_reward
		{
			get ;
			set;
		}

		// `t_skytower_boss` int NOT NULL DEFAULT '0',
		public int t_skytower_boss
		{
			get { return m_t_skytower_boss; }
			set { m_t_skytower_boss = value; }
		}

		// `t_skytower_box` varchar(100) DEFAULT '0',
		public string t_skytower_box
		{
			get ;
			set;
		}

		// `t_skytower_box2` varchar(100) DEFAULT '0',
		public string t_skytower_box2
		{
			get ;
			set;
		}

		// `t_skytower_style` varchar(50) DEFAULT '0',
		public string t_skytower_style
		{
			get ;
			set;
		}

		// `t_skytower_style2` varchar(50) DEFAULT '0',
		public string t_skytower_style2
		{
			get ;
			set;
		}

		// `t_skytower_power` int DEFAULT '0',
		public int t_skytower_power
		{
			get { return m_t_skytower_power; }
			set { m_t_skytower_power = value; }
		}

		/// <summary>
		/// Read order is seven ints, a string, an int, three strings, an int, four strings, an int.
		/// The box and style columns are read box, box2, style, style2, not interleaved. With a
		/// null stream ints stay 0 and strings stay null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_skytower_top = dis.ReadInt();
				m_t_skytower_map = dis.ReadInt();
				m_t_skytower_monster = dis.ReadInt();
				m_t_skytower_time = dis.ReadInt();
				m_t_skytower_wintime = dis.ReadInt();
				m_t_dayreward = dis.ReadInt();
				t_dayreward_number = dis.ReadUTF();
				m_t_skytower_god = dis.ReadInt();
				t_bonus = dis.ReadUTF();
				t_skytower_first = dis.ReadUTF();
				t_skytower_reward = dis.ReadUTF();
				m_t_skytower_boss = dis.ReadInt();
				t_skytower_box = dis.ReadUTF();
				t_skytower_box2 = dis.ReadUTF();
				t_skytower_style = dis.ReadUTF();
				t_skytower_style2 = dis.ReadUTF();
				m_t_skytower_power = dis.ReadInt();
			}
		}
	}
}
