using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One group-dungeon row: int, string, int, string.
	/// </summary>
	public class t_socialdungeondataBean : BaseBin
	{
		private int m_t_id;
		private int m_t_final_boss;

		// `t_id` int NOT NULL DEFAULT '0',
		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		// `t_monsters` varchar(64) DEFAULT '0',
		public string t_monsters
		{
			get ;
			set;
		}

		// `t_final_boss` int role id,
		public int t_final_boss
		{
			get { return m_t_final_boss; }
			set { m_t_final_boss = value; }
		}

		// `t_exclusive` varchar(100) DEFAULT '0',
		public string t_exclusive
		{
			get ;
			set;
		}

		/// <summary>
		/// Reads in that order. A null stream leaves t_id and t_final_boss at 0 and both strings
		/// null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				m_t_id = dis.ReadInt();
				t_monsters = dis.ReadUTF();
				m_t_final_boss = dis.ReadInt();
				t_exclusive = dis.ReadUTF();
			}
		}
	}
}
