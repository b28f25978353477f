using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One row of the skill-effect table, whose first stored value is t_skill_effect_id.
	/// </summary>
	public class t_skill_effectBean : BaseBin
	{
		private int m_t_skill_effect_id;
		private int m_t_effect_type;
		private int m_t_effect_class;
		private int m_t_effect_negative;
		private int m_t_effect_mark;
		private int m_t_effect_sound;
		private int m_t_hit_sound;
		private int m_t_bullet_effect;
		private int m_t_special_effect;
		private int m_t_speed;
		private int m_t_hit_effect;
		private int m_t_effect_showup;

		// `t_skill_effect_id` int NOT NULL,
		public int t_skill_effect_id
		{
			get { return m_t_skill_effect_id; }
			set { m_t_skill_effect_id = value; }
		}

		// `t_effect_type` int NOT NULL,
		public int t_effect_type
		{
			get { return m_t_effect_type; }
			set { m_t_effect_type = value; }
		}

		// `t_effect_class` int NOT NULL,
		public int t_effect_class
		{
			get { return m_t_effect_class; }
			set { m_t_effect_class = value; }
		}

		// `t_effect_negative` int NOT NULL DEFAULT '0',
		public int t_effect_negative
		{
			get { return m_t_effect_negative; }
			set { m_t_effect_negative = value; }
		}

		// `t_effect_mark` int NOT NULL DEFAULT '0',
		public int t_effect_mark
		{
			get { return m_t_effect_mark; }
			set { m_t_effect_mark = value; }
		}

		// `t_effect_target` varchar(64) DEFAULT '0',
		public string t_effect_target
		{
			get ;
			set;
		}

		// `t_effect_sound` int NOT NULL DEFAULT '0',
		public int t_effect_sound
		{
			get { return m_t_effect_sound; }
			set { m_t_effect_sound = value; }
		}

		// `t_hit_sound` int NOT NULL DEFAULT '0',
		public int t_hit_sound
		{
			get { return m_t_hit_sound; }
			set { m_t_hit_sound = value; }
		}

		// `t_bullet_effect` int NOT NULL DEFAULT '0',
		public int t_bullet_effect
		{
			get { return m_t_bullet_effect; }
			set { m_t_bullet_effect = value; }
		}

		// `t_special_effect` int NOT NULL DEFAULT '0',
		public int t_special_effect
		{
			get { return m_t_special_effect; }
			set { m_t_special_effect = value; }
		}

		// `t_speed` int NOT NULL DEFAULT '0',
		public int t_speed
		{
			get { return m_t_speed; }
			set { m_t_speed = value; }
		}

		// `t_buff` varchar(64) DEFAULT '0',
		public string t_buff
		{
			get ;
			set;
		}

		// `t_effect_delay` varchar(64) DEFAULT '0',
		public string t_effect_delay
		{
			get ;
			set;
		}

		// `t_hit_effect` int NOT NULL DEFAULT '0',
		public int t_hit_effect
		{
			get { return m_t_hit_effect; }
			set { m_t_hit_effect = value; }
		}

		// `t_shake_camera` varchar(128) DEFAULT '0',
		public string t_shake_camera
		{
			get ;
			set;
		}

		// `t_effect_showup` int(11) DEFAULT '0',
		public int t_effect_showup
		{
			get { return m_t_effect_showup; }
			set { m_t_effect_showup = value; }
		}

		/// <summary>
		/// Reads sixteen values in column order: five ints, a string, five ints, two strings, an
		/// int, a string, an int. Any change here must match the data file layout, or every later
		/// record is misread. With a null stream nothing is read, so ints stay 0 and strings stay
		/// null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_skill_effect_id = dis.ReadInt();
				m_t_effect_type = dis.ReadInt();
				m_t_effect_class = dis.ReadInt();
				m_t_effect_negative = dis.ReadInt();
				m_t_effect_mark = dis.ReadInt();
				t_effect_target = dis.ReadUTF();
				m_t_effect_sound = dis.ReadInt();
				m_t_hit_sound = dis.ReadInt();
				m_t_bullet_effect = dis.ReadInt();
				m_t_special_effect = dis.ReadInt();
				m_t_speed = dis.ReadInt();
				t_buff = dis.ReadUTF();
				t_effect_delay = dis.ReadUTF();
				m_t_hit_effect = dis.ReadInt();
				t_shake_camera = dis.ReadUTF();
				m_t_effect_showup = dis.ReadInt();
			}
		}
	}
}
