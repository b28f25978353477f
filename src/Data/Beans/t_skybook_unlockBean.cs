using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One unlock-step row made of four ints.
	/// </summary>
	public class t_skybook_unlockBean : BaseBin
	{
		private int m_t_id;
		private int m_t_present;
		private int m_t_unlock;
		private int m_t_pre_unlock;

		// `t_id` int NOT NULL,
		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		// `t_present` int NOT NULL,
		public int t_present
		{
			get { return m_t_present; }
			set { m_t_present = value; }
		}

		// `t_unlock` int NOT NULL,
		public int t_unlock
		{
			get { return m_t_unlock; }
			set { m_t_unlock = value; }
		}

		// `t_pre_unlock` int NOT NULL DEFAULT '0',
		public int t_pre_unlock
		{
			get { return m_t_pre_unlock; }
			set { m_t_pre_unlock = value; }
		}

		/// <summary>
		/// Four ReadInt calls in column order. Since all share one type, a swap still loads but
		/// mixes up the fields. A null stream leaves all four at 0.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				m_t_present = dis.ReadInt();
				m_t_unlock = dis.ReadInt();
				m_t_pre_unlock = dis.ReadInt();
			}
		}
	}
}
