using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One row of the skin table: eight ints and twenty-four strings, read in a fixed interleaved
	/// order.
	/// </summary>
	public class t_skinBean : BaseBin
	{
		private int m_t_skin_id;
		private int m_t_skin_MultiType;
		private int m_t_job_id;
		private int m_t_skin_name;
		private int m_t_show;
		private int m_t_skin_stage;
		private int m_t_effect;
		private int m_t_dressId;

		// `t_skin_id` int NOT NULL,
		public int t_skin_id
		{
			get { return m_t_skin_id; }
			set { m_t_skin_id = value; }
		}

		// `t_skin_MultiType` int NOT NULL,
		public int t_skin_MultiType
		{
			get { return m_t_skin_MultiType; }
			set { m_t_skin_MultiType = value; }
		}

		// `t_job_id` int NOT NULL DEFAULT '0',
		public int t_job_id
		{
			get { return m_t_job_id; }
			set { m_t_job_id = value; }
		}

		// `t_skin_name` int NOT NULL,
		public int t_skin_name
		{
			get { return m_t_skin_name; }
			set { m_t_skin_name = value; }
		}

		// `t_show` int NOT NULL DEFAULT '0',
		public int t_show
		{
			get { return m_t_show; }
			set { m_t_show = value; }
		}

		// `t_icon_pic` varchar(64) DEFAULT '0',
		public string t_icon_pic
		{
			get ;
			set;
		}

		// `t_icon_atlas` varchar(64) DEFAULT '0',
		public string t_icon_atlas
		{
			get ;
			set;
		}

		// `t_skin_model` varchar(64) DEFAULT '0',
		public string t_skin_model
		{
			get ;
			set;
		}

		// `t_model` varchar(64) DEFAULT '0',
		public string t_model
		{
			get ;
			set;
		}

		// `t_beibao_model` varchar(64) DEFAULT '0',
		public string t_beibao_model
		{
			get ;
			set;
		}

		// `t_model_skintemp` varchar(64) DEFAULT '0',
		public string t_model_skintemp
		{
			get ;
			set;
		}

		// `t_point_fight` varchar(64) DEFAULT '0',
		public string t_point_fight
		{
			get ;
			set;
		}

		// `t_point` varchar(64) DEFAULT '0',
		public string t_point
		{
			get ;
			set;
		}

		// `t_effect_point` varchar(64) DEFAULT '0',
		public string t_effect_point
		{
			get ;
			set;
		}

		// `t_ui_position` varchar(64) DEFAULT '0',
		public string t_ui_position
		{
			get ;
			set;
		}

		// `t_show_action` varchar(64) DEFAULT '0',
		public string t_show_action
		{
			get ;
			set;
		}

		// `t_skin_stage` int DEFAULT '0',
		public int t_skin_stage
		{
			get { return m_t_skin_stage; }
			set { m_t_skin_stage = value; }
		}

		// `t_skinStage_experience` varchar(64) DEFAULT '0',
		public string t_skinStage_experience
		{
			get ;
			set;
		}

		// `t_skinStage_LED` varchar(64) DEFAULT '0',
		public string t_skinStage_LED
		{
			get ;
			set;
		}

		// `t_unlock_condition` varchar(64) DEFAULT '0',
		public string t_unlock_condition
		{
			get ;
			set;
		}

		// `t_skin_unlock` varchar(64) DEFAULT '0',
		public string t_skin_unlock
		{
			get ;
			set;
		}

		// `t_skin_tool` varchar(64) DEFAULT '0',
		public string t_skin_tool
		{
			get ;
			set;
		}

		// `t_skin_property` varchar(64) DEFAULT '0',
		public string t_skin_property
		{
			get ;
			set;
		}

		// `t_skin_provide` varchar(64) DEFAULT '0',
		public string t_skin_provide
		{
			get ;
			set;
		}

		// `t_skin_skill` varchar(64) DEFAULT '0',
		public string t_skin_skill
		{
			get ;
			set;
		}

		// `t_effect` int DEFAULT '0',
		public int t_effect
		{
			get { return m_t_effect; }
			set { m_t_effect = value; }
		}

		// `t_dressId` int DEFAULT '0',
		public int t_dressId
		{
			get { return m_t_dressId; }
			set { m_t_dressId = value; }
		}

		// `t_valkyire_pic` varchar(64) DEFAULT '0',
		public string t_valkyire_pic
		{
			get ;
			set;
		}

		// `t_valkyire_atlas` varchar(64) DEFAULT '0',
		public string t_valkyire_atlas
		{
			get ;
			set;
		}

		// `t_decompose_position` varchar(100) DEFAULT '0',
		public string t_decompose_position
		{
			get ;
			set;
		}

		// `t_skin_effect` varchar(100) DEFAULT '0',
		public string t_skin_effect
		{
			get ;
			set;
		}

		// `t_skin_bullet_effect` varchar(255) DEFAULT '0',
		public string t_skin_bullet_effect
		{
			get ;
			set;
		}

		/// <summary>
		/// Read order is five ints, eleven strings, one int, eight strings, two ints, five strings.
		/// One misplaced read throws this record and every later one out of step. With a null
		/// stream ints stay 0 and strings stay null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_skin_id = dis.ReadInt();
				m_t_skin_MultiType = dis.ReadInt();
				m_t_job_id = dis.ReadInt();
				m_t_skin_name = dis.ReadInt();
				m_t_show = dis.ReadInt();
				t_icon_pic = dis.ReadUTF();
				t_icon_atlas = dis.ReadUTF();
				t_skin_model = dis.ReadUTF();
				t_model = dis.ReadUTF();
				t_beibao_model = dis.ReadUTF();
				t_model_skintemp = dis.ReadUTF();
				t_point_fight = dis.ReadUTF();
				t_point = dis.ReadUTF();
				t_effect_point = dis.ReadUTF();
				t_ui_position = dis.ReadUTF();
				t_show_action = dis.ReadUTF();
				// This is the only int between the two string blocks, separating t_show_action
				// from t_skinStage_experience in the stream.
				m_t_skin_stage = dis.ReadInt();
				t_skinStage_experience = dis.ReadUTF();
				t_skinStage_LED = dis.ReadUTF();
				t_unlock_condition = dis.ReadUTF();
				t_skin_unlock = dis.ReadUTF();
				t_skin_tool = dis.ReadUTF();
				t_skin_property = dis.ReadUTF();
				t_skin_provide = dis.ReadUTF();
				t_skin_skill = dis.ReadUTF();
				m_t_effect = dis.ReadInt();
				m_t_dressId = dis.ReadInt();
				t_valkyire_pic = dis.ReadUTF();
				t_valkyire_atlas = dis.ReadUTF();
				t_decompose_position = dis.ReadUTF();
				t_skin_effect = dis.ReadUTF();
				t_skin_bullet_effect = dis.ReadUTF();
			}
		}
	}
}
