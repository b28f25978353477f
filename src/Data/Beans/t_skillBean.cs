using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One row of the skill table. Integer columns live in m_ backing fields and string columns in
	/// auto-properties; LoadData is the only place in this class that fills them.
	/// </summary>
	public class t_skillBean : BaseBin
	{
		private int m_t_type_id;
		private int m_t_unlock_discribe;
		private int m_t_discribe;
		private int m_t_skill_target;
		private int m_t_auto_use;
		private int m_t_movement;
		private int m_t_distance;
		private int m_t_teleport;
		private int m_t_use_eft_type;
		private int m_t_delay;
		private int m_t_break_type;
		private int m_t_use_effect;
		private int m_t_use_sound;
		private int m_t_skill_max;
		private int m_t_skill_power;
		private int m_t_warning_effect;
		private int m_t_skillup_lvneed;

		// `t_skill_id` varchar(128) NOT NULL,
		public string t_skill_id
		{
			get ;
			set;
		}

		// `t_type_id` int NOT NULL DEFAULT '0',
		public int t_type_id
		{
			get { return m_t_type_id; }
			set { m_t_type_id = value; }
		}

		// `t_name` varchar(128) NOT NULL,
		public string t_name
		{
			get ;
			set;
		}

		// `t_type_discribe` varchar(256) NOT NULL DEFAULT '0',
		public string t_type_discribe
		{
			get ;
			set;
		}

		// `t_unlock_discribe` int NOT NULL DEFAULT '0',
		public int t_unlock_discribe
		{
			get { return m_t_unlock_discribe; }
			set { m_t_unlock_discribe = value; }
		}

		// `t_discribe` int NOT NULL DEFAULT '0',
		public int t_discribe
		{
			get { return m_t_discribe; }
			set { m_t_discribe = value; }
		}

		// `t_discribe_param` varchar(64) DEFAULT '0',
		public string t_discribe_param
		{
			get ;
			set;
		}

		// `t_trigger` varchar(64) DEFAULT '0',
		public string t_trigger
		{
			get ;
			set;
		}

		// `t_skill_target` int NOT NULL DEFAULT '0',
		public int t_skill_target
		{
			get { return m_t_skill_target; }
			set { m_t_skill_target = value; }
		}

		// `t_auto_use` int NOT NULL DEFAULT '0',
		public int t_auto_use
		{
			get { return m_t_auto_use; }
			set { m_t_auto_use = value; }
		}

		// `t_ref_target` varchar(64) DEFAULT '0',
		public string t_ref_target
		{
			get ;
			set;
		}

		// `t_movement` int NOT NULL DEFAULT '0',
		public int t_movement
		{
			get { return m_t_movement; }
			set { m_t_movement = value; }
		}

		// `t_distance` int NOT NULL DEFAULT '0',
		public int t_distance
		{
			get { return m_t_distance; }
			set { m_t_distance = value; }
		}

		// `t_action` varchar(64) DEFAULT '0',
		public string t_action
		{
			get ;
			set;
		}

		// `t_action_time` varchar(64) DEFAULT '0',
		public string t_action_time
		{
			get ;
			set;
		}

		// `t_movetype` varchar(32) NOT NULL DEFAULT '0',
		public string t_movetype
		{
			get ;
			set;
		}

		// `t_teleport` int NOT NULL DEFAULT '0',
		public int t_teleport
		{
			get { return m_t_teleport; }
			set { m_t_teleport = value; }
		}

		// `t_teleport_behavior` varchar(32) DEFAULT '0',
		public string t_teleport_behavior
		{
			get ;
			set;
		}

		// `t_teleport_show` varchar(255) DEFAULT '0',
		public string t_teleport_show
		{
			get ;
			set;
		}

		// `t_skill_acts` varchar(128) DEFAULT '0',
		public string t_skill_acts
		{
			get ;
			set;
		}

		// `t_use_eft_type` int NOT NULL DEFAULT '0',
		public int t_use_eft_type
		{
			get { return m_t_use_eft_type; }
			set { m_t_use_eft_type = value; }
		}

		// `t_delay` int NOT NULL DEFAULT '0',
		public int t_delay
		{
			get { return m_t_delay; }
			set { m_t_delay = value; }
		}

		// `t_break_type` int NOT NULL DEFAULT '0',
		public int t_break_type
		{
			get { return m_t_break_type; }
			set { m_t_break_type = value; }
		}

		// `t_break_skill` varchar(128) DEFAULT '0',
		public string t_break_skill
		{
			get ;
			set;
		}

		// `t_effect_id` varchar(128) DEFAULT '0',
		public string t_effect_id
		{
			get ;
			set;
		}

		// `t_effect_param` varchar(128) DEFAULT '0',
		public string t_effect_param
		{
			get ;
			set;
		}

		// `t_warning` varchar(128) DEFAULT '0',
		public string t_warning
		{
			get ;
			set;
		}

		// `t_use_effect` int NOT NULL DEFAULT '0',
		public int t_use_effect
		{
			get { return m_t_use_effect; }
			set { m_t_use_effect = value; }
		}

		// `t_use_sound` int NOT NULL DEFAULT '0',
		public int t_use_sound
		{
			get { return m_t_use_sound; }
			set { m_t_use_sound = value; }
		}

		// `t_skill_up` varchar(128) DEFAULT '0',
		public string t_skill_up
		{
			get ;
			set;
		}

		// `t_skill_max` int NOT NULL DEFAULT '0',
		public int t_skill_max
		{
			get { return m_t_skill_max; }
			set { m_t_skill_max = value; }
		}

		// `t_skill_power` int NOT NULL DEFAULT '0',
		public int t_skill_power
		{
			get { return m_t_skill_power; }
			set { m_t_skill_power = value; }
		}

		// `t_warning_effect` int NOT NULL DEFAULT '0',
		public int t_warning_effect
		{
			get { return m_t_warning_effect; }
			set { m_t_warning_effect = value; }
		}

		// `t_skillup_lvneed` int NOT NULL DEFAULT '0',
		public int t_skillup_lvneed
		{
			get { return m_t_skillup_lvneed; }
			set { m_t_skillup_lvneed = value; }
		}

		// `t_skill_showup` varchar(255) DEFAULT '0',
		public string t_skill_showup
		{
			get ;
			set;
		}

		// `t_cast_sign` varchar(128) DEFAULT '0',
		public string t_cast_sign
		{
			get ;
			set;
		}

		/// <summary>
		/// Reads one record in exact column order: 36 values, mixing ReadUTF and ReadInt as each
		/// column's type dictates. Adding, removing or reordering a read shifts every later field
		/// and misreads all following records. With a null stream nothing is read, so ints stay 0
		/// and strings stay null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				t_skill_id = dis.ReadUTF();
				// Writes the backing field directly, so any logic later added to the setter does
				// not run during loading.
				m_t_type_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				t_type_discribe = dis.ReadUTF();
				m_t_unlock_discribe = dis.ReadInt();
				m_t_discribe = dis.ReadInt();
				t_discribe_param = dis.ReadUTF();
				t_trigger = dis.ReadUTF();
				m_t_skill_target = dis.ReadInt();
				m_t_auto_use = dis.ReadInt();
				t_ref_target = dis.ReadUTF();
				m_t_movement = dis.ReadInt();
				m_t_distance = dis.ReadInt();
				// t_action and t_action_time are read as text; this method does no splitting or
				// number parsing of them.
				t_action = dis.ReadUTF();
				t_action_time = dis.ReadUTF();
				t_movetype = dis.ReadUTF();
				m_t_teleport = dis.ReadInt();
				t_teleport_behavior = dis.ReadUTF();
				t_teleport_show = dis.ReadUTF();
				t_skill_acts = dis.ReadUTF();
				m_t_use_eft_type = dis.ReadInt();
				m_t_delay = dis.ReadInt();
				m_t_break_type = dis.ReadInt();
				t_break_skill = dis.ReadUTF();
				t_effect_id = dis.ReadUTF();
				t_effect_param = dis.ReadUTF();
				t_warning = dis.ReadUTF();
				m_t_use_effect = dis.ReadInt();
				m_t_use_sound = dis.ReadInt();
				t_skill_up = dis.ReadUTF();
				m_t_skill_max = dis.ReadInt();
				m_t_skill_power = dis.ReadInt();
				m_t_warning_effect = dis.ReadInt();
				m_t_skillup_lvneed = dis.ReadInt();
				t_skill_showup = dis.ReadUTF();
				t_cast_sign = dis.ReadUTF();
			}
		}
	}
}
