using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One quest-book row: three ints, a string, an int, two strings, an int.
	/// </summary>
	public class t_skybookBean : BaseBin
	{
		private int m_t_id;
		private int m_t_type;
		private int m_t_story;
		private int m_t_param;
		private int m_t_special_type;

		// `t_id` int NOT NULL DEFAULT '0',
		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		// `t_type` int NOT NULL DEFAULT '0',
		public int t_type
		{
			get { return m_t_type; }
			set { m_t_type = value; }
		}

		// `t_story` int NOT NULL,
		public int t_story
		{
			get { return m_t_story; }
			set { m_t_story = value; }
		}

		// `t_condition` varchar(100) DEFAULT '0',
		public string t_condition
		{
			get ;
			set;
		}

		// `t_param` int DEFAULT '0',
		public int t_param
		{
			get { return m_t_param; }
			set { m_t_param = value; }
		}

		// `t_condition_present` varchar(100) DEFAULT '0',
		public string t_condition_present
		{
			get ;
			set;
		}

		// `t_reward` varchar(100) DEFAULT '0',
		public string t_reward
		{
			get ;
			set;
		}

		// `t_special_type` int NOT NULL DEFAULT '0',
		public int t_special_type
		{
			get { return m_t_special_type; }
			set { m_t_special_type = value; }
		}

		/// <summary>
		/// Reads eight values in column order. t_condition and t_param differ in type, a string
		/// then an int, so keep them in that order. With a null stream ints stay 0 and strings stay
		/// null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_type = dis.ReadInt();
				m_t_story = dis.ReadInt();
				t_condition = dis.ReadUTF();
				m_t_param = dis.ReadInt();
				t_condition_present = dis.ReadUTF();
				t_reward = dis.ReadUTF();
				m_t_special_type = dis.ReadInt();
			}
		}
	}
}
