using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One row of the skill-button table; LoadData fills twelve values in column order.
	/// </summary>
	public class t_skill_btnBean : BaseBin
	{
		private int m_t_type_id;
		private int m_t_skill_btn;
		private int m_t_priority;

		// `t_type_id` int NOT NULL DEFAULT '0',
		public int t_type_id
		{
			get { return m_t_type_id; }
			set { m_t_type_id = value; }
		}

		// `t_btn_range` varchar(64) DEFAULT '0',
		public string t_btn_range
		{
			get ;
			set;
		}

		// `t_icon_atlas` varchar(64) NOT NULL DEFAULT '0',
		public string t_icon_atlas
		{
			get ;
			set;
		}

		// `t_icon` varchar(64) NOT NULL,
		public string t_icon
		{
			get ;
			set;
		}

		// `t_icon_atlas_maincity` varchar(64) NOT NULL DEFAULT '0',
		public string t_icon_atlas_maincity
		{
			get ;
			set;
		}

		// `t_icon_maincity` varchar(64) NOT NULL DEFAULT '0',
		public string t_icon_maincity
		{
			get ;
			set;
		}

		// `t_skill_btn` int NOT NULL DEFAULT '0',
		public int t_skill_btn
		{
			get { return m_t_skill_btn; }
			set { m_t_skill_btn = value; }
		}

		// `t_priority` int NOT NULL DEFAULT '0',
		public int t_priority
		{
			get { return m_t_priority; }
			set { m_t_priority = value; }
		}

		// `t_type_discribe` varchar(64) DEFAULT '0',
		public string t_type_discribe
		{
			get ;
			set;
		}

		// `t_skill_signature` varchar(64) DEFAULT '0',
		public string t_skill_signature
		{
			get ;
			set;
		}

		// `t_skill_floatback` varchar(64) DEFAULT '0',
		public string t_skill_floatback
		{
			get ;
			set;
		}

		/// <summary>
		/// Has no column comment, but it is read last in each record, so it must stay the final
		/// read.
		/// </summary>
		public string t_ui_pack
		{
			get ;
			set;
		}

		/// <summary>
		/// Read order must match the stream: one int, five strings, two ints, four strings. A null
		/// stream leaves ints at 0 and strings null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_type_id = dis.ReadInt();
				t_btn_range = dis.ReadUTF();
				t_icon_atlas = dis.ReadUTF();
				t_icon = dis.ReadUTF();
				t_icon_atlas_maincity = dis.ReadUTF();
				t_icon_maincity = dis.ReadUTF();
				m_t_skill_btn = dis.ReadInt();
				m_t_priority = dis.ReadInt();
				t_type_discribe = dis.ReadUTF();
				t_skill_signature = dis.ReadUTF();
				t_skill_floatback = dis.ReadUTF();
				t_ui_pack = dis.ReadUTF();
			}
		}
	}
}
