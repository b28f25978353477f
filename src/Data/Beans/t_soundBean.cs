/*
 * Holds one sound table row, an integer id and a resource string, which LoadData fills from a
 * stream.
 */
using Data.Containers;

namespace Data.Beans
{
	public class t_soundBean : BaseBin
	{
		private int m_t_id;

		// `t_id` int NOT NULL,
		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}

		// `t_resource` varchar(512) DEFAULT '0',
		public string t_resource
		{
			get ;
			set;
		}

		public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
				// The int must be read before the string, since that is the order in the stream.
				m_t_id = dis.ReadInt();
				t_resource = dis.ReadUTF();
			}
		}
	}
}
