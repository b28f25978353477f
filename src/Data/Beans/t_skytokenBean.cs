using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One row of the reward token track: two ints, twelve strings, an int, a string, an int, a
	/// string.
	/// </summary>
	public class t_skytokenBean : BaseBin
	{
		private int m_t_id;
		private int m_t_current;
		private int m_t_rewardicon;
		private int m_t_join_type;

		// `t_id` int NOT NULL DEFAULT '0',
		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		// `t_current` int NOT NULL,
		public int t_current
		{
			get { return m_t_current; }
			set { m_t_current = value; }
		}

		// `t_1xcondition` varchar(100) DEFAULT '0',
		public string t_1xcondition
		{
			get ;
			set;
		}

		// `t_1xreward` varchar(100) DEFAULT '0',
		public string t_1xreward
		{
			get ;
			set;
		}

		// `t_2xcondition` varchar(32) DEFAULT '0',
		public string t_2xcondition
		{
			get ;
			set;
		}

		// `t_2xreward` varchar(100) DEFAULT '0',
		public string t_2xreward
		{
			get ;
			set;
		}

		// `t_4xcondition` varchar(100) DEFAULT '0',
		public string t_4xcondition
		{
			get ;
			set;
		}

		// `t_4xreward` varchar(100) DEFAULT '0',
		public string t_4xreward
		{
			get ;
			set;
		}

		// `t_target` varchar(100) DEFAULT '0',
		public string t_target
		{
			get ;
			set;
		}

		// `t_currenthint` varchar(100) DEFAULT '0',
		public string t_currenthint
		{
			get ;
			set;
		}

		// `t_1xbutton` varchar(100) DEFAULT '0',
		public string t_1xbutton
		{
			get ;
			set;
		}

		// `t_2xbutton` varchar(100) DEFAULT '0',
		public string t_2xbutton
		{
			get ;
			set;
		}

		// `t_4xbutton` varchar(100) DEFAULT '0',
		public string t_4xbutton
		{
			get ;
			set;
		}

		// `t_onwehint` varchar(100) DEFAULT '0',
		public string t_onwehint
		{
			get ;
			set;
		}

		// `t_rewardicon` int NOT NULL DEFAULT '0',
		public int t_rewardicon
		{
			get { return m_t_rewardicon; }
			set { m_t_rewardicon = value; }
		}

		// `t_complete` varchar(100) DEFAULT '0',
		public string t_complete
		{
			get ;
			set;
		}

		// `t_join_type` int DEFAULT '0',
		public int t_join_type
		{
			get { return m_t_join_type; }
			set { m_t_join_type = value; }
		}

		// `t_join_type_param` varchar(100) DEFAULT '0',
		public string t_join_type_param
		{
			get ;
			set;
		}

		/// <summary>
		/// The 1x, 2x and 4x condition/reward pairs are read interleaved, condition then reward,
		/// while their buttons come later as a block. Keep both groupings when editing. With a null
		/// stream ints stay 0 and strings stay null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_current = dis.ReadInt();
				t_1xcondition = dis.ReadUTF();
				t_1xreward = dis.ReadUTF();
				t_2xcondition = dis.ReadUTF();
				t_2xreward = dis.ReadUTF();
				t_4xcondition = dis.ReadUTF();
				t_4xreward = dis.ReadUTF();
				t_target = dis.ReadUTF();
				t_currenthint = dis.ReadUTF();
				t_1xbutton = dis.ReadUTF();
				t_2xbutton = dis.ReadUTF();
				t_4xbutton = dis.ReadUTF();
				t_onwehint = dis.ReadUTF();
				// This is the only int among the strings after t_current; moving it shifts every
				// following read.
				m_t_rewardicon = dis.ReadInt();
				t_complete = dis.ReadUTF();
				m_t_join_type = dis.ReadInt();
				t_join_type_param = dis.ReadUTF();
			}
		}
	}
}
