using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One soul upgrade row. Unlike most tables here, its first value is a string, t_soul_level,
	/// not an int.
	/// </summary>
	public class t_soulBean : BaseBin
	{
		private int m_t_soul_name;
		private int m_t_soul_lv;
		private int m_t_soul_material;
		private int m_t_soul_copperneed;
		private int m_t_soul_lvneed;
		private int m_t_soul_gold;
		private int m_t_soul_eff;

		// `t_soul_level` varchar(64) NOT NULL,
		public string t_soul_level
		{
			get ;
			set;
		}

		// `t_soul_name` int NOT NULL,
		public int t_soul_name
		{
			get { return m_t_soul_name; }
			set { m_t_soul_name = value; }
		}

		// `t_soul_lv` int NOT NULL,
		public int t_soul_lv
		{
			get { return m_t_soul_lv; }
			set { m_t_soul_lv = value; }
		}

		// `t_soul_material` int NOT NULL,
		public int t_soul_material
		{
			get { return m_t_soul_material; }
			set { m_t_soul_material = value; }
		}

		// `t_soul_need` varchar(8) NOT NULL,
		public string t_soul_need
		{
			get ;
			set;
		}

		// `t_soul_copperneed` int DEFAULT '0',
		public int t_soul_copperneed
		{
			get { return m_t_soul_copperneed; }
			set { m_t_soul_copperneed = value; }
		}

		// `t_soul_lvneed` int DEFAULT '0',
		public int t_soul_lvneed
		{
			get { return m_t_soul_lvneed; }
			set { m_t_soul_lvneed = value; }
		}

		// `t_soul_power` varchar(64) NOT NULL,
		public string t_soul_power
		{
			get ;
			set;
		}

		// `t_soul_gold` int DEFAULT '0',
		public int t_soul_gold
		{
			get { return m_t_soul_gold; }
			set { m_t_soul_gold = value; }
		}

		// `t_soul_eff` int DEFAULT '0',
		public int t_soul_eff
		{
			get { return m_t_soul_eff; }
			set { m_t_soul_eff = value; }
		}

		// `t_soul_dibanTJ` varchar(128) DEFAULT '0',
		public string t_soul_dibanTJ
		{
			get ;
			set;
		}

		// `t_soul_diban` varchar(128) DEFAULT '0',
		public string t_soul_diban
		{
			get ;
			set;
		}

		// `t_soul_yangshiTJ` varchar(64) DEFAULT '0',
		public string t_soul_yangshiTJ
		{
			get ;
			set;
		}

		// `t_soul_yangshi` varchar(128) DEFAULT '0',
		public string t_soul_yangshi
		{
			get ;
			set;
		}

		// `t_soul_staryess` varchar(64) DEFAULT '0',
		public string t_soul_staryess
		{
			get ;
			set;
		}

		// `t_soul_staryes` varchar(64) DEFAULT '0',
		public string t_soul_staryes
		{
			get ;
			set;
		}

		/// <summary>
		/// Read order is a string, three ints, a string, two ints, a string, two ints, six strings.
		/// With a null stream ints stay 0 and strings stay null, whatever the NOT NULL column
		/// comments say.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				t_soul_level = dis.ReadUTF();
				m_t_soul_name = dis.ReadInt();
				m_t_soul_lv = dis.ReadInt();
				m_t_soul_material = dis.ReadInt();
				t_soul_need = dis.ReadUTF();
				m_t_soul_copperneed = dis.ReadInt();
				m_t_soul_lvneed = dis.ReadInt();
				t_soul_power = dis.ReadUTF();
				m_t_soul_gold = dis.ReadInt();
				m_t_soul_eff = dis.ReadInt();
				t_soul_dibanTJ = dis.ReadUTF();
				t_soul_diban = dis.ReadUTF();
				t_soul_yangshiTJ = dis.ReadUTF();
				t_soul_yangshi = dis.ReadUTF();
				// t_soul_staryess is read before t_soul_staryes. The names differ by one letter,
				// so check the order when editing.
				t_soul_staryess = dis.ReadUTF();
				t_soul_staryes = dis.ReadUTF();
			}
		}
	}
}
