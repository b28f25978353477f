using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One prize-pool row: an id, item list text and priority.
	/// </summary>
	public class t_jackpotBean : BaseBin
	{
		private  int  m_t_id;
		public  int  t_id
		{
			set
			{
				m_t_id = value;
			}
			get
			{
				return m_t_id;
			}			
		}

		public  string  t_items{get; set;}

		private  int  m_t_priority;
		public  int  t_priority
		{
			set
			{
				m_t_priority = value;
			}
			get
			{
				return m_t_priority;
			}			
		}

		/// <summary>
		/// Reads the id, items text, then priority, and this order must match the stream.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				t_items = dis.ReadUTF();
				
				m_t_priority = dis.ReadInt();
				
			}
		}
	}
}
