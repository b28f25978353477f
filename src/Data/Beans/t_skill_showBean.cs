using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// Placement of one effect as position, rotation and scale, all held as whole numbers. This
	/// class applies no unit conversion.
	/// </summary>
	public class t_skill_showBean : BaseBin
	{
		private int m_t_effect_id;
		private int m_t_pos_x;
		private int m_t_pos_y;
		private int m_t_pos_z;
		private int m_t_Rotation_x;
		private int m_t_Rotation_y;
		private int m_t_Rotation_z;
		private int m_t_scale;

		// `t_effect_id` int NOT NULL,
		public int t_effect_id
		{
			get { return m_t_effect_id; }
			set { m_t_effect_id = value; }
		}

		// `t_pos_x` int NOT NULL DEFAULT '0',
		public int t_pos_x
		{
			get { return m_t_pos_x; }
			set { m_t_pos_x = value; }
		}

		// `t_pos_y` int NOT NULL DEFAULT '0',
		public int t_pos_y
		{
			get { return m_t_pos_y; }
			set { m_t_pos_y = value; }
		}

		// `t_pos_z` int NOT NULL DEFAULT '0',
		public int t_pos_z
		{
			get { return m_t_pos_z; }
			set { m_t_pos_z = value; }
		}

		// `t_Rotation_x` int NOT NULL DEFAULT '0',
		public int t_Rotation_x
		{
			get { return m_t_Rotation_x; }
			set { m_t_Rotation_x = value; }
		}

		// `t_Rotation_y` int NOT NULL DEFAULT '0',
		public int t_Rotation_y
		{
			get { return m_t_Rotation_y; }
			set { m_t_Rotation_y = value; }
		}

		// `t_Rotation_z` int NOT NULL DEFAULT '0',
		public int t_Rotation_z
		{
			get { return m_t_Rotation_z; }
			set { m_t_Rotation_z = value; }
		}

		// `t_scale` int NOT NULL DEFAULT '0',
		public int t_scale
		{
			get { return m_t_scale; }
			set { m_t_scale = value; }
		}

		/// <summary>
		/// Eight ReadInt calls in column order. Swapping two coordinates would still load without
		/// error but put values on the wrong axis. A null stream leaves all eight at 0.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_effect_id = dis.ReadInt();
				m_t_pos_x = dis.ReadInt();
				m_t_pos_y = dis.ReadInt();
				m_t_pos_z = dis.ReadInt();
				m_t_Rotation_x = dis.ReadInt();
				m_t_Rotation_y = dis.ReadInt();
				m_t_Rotation_z = dis.ReadInt();
				m_t_scale = dis.ReadInt();
			}
		}
	}
}
