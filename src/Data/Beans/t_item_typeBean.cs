using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One item-type row.
	/// </summary>
	public class t_item_typeBean : BaseBin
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

		private  int  m_t_item_bound;
		public  int  t_item_bound
		{
			set
			{
				m_t_item_bound = value;
			}
			get
			{
				return m_t_item_bound;
			}			
		}

		public  string  t_item_time{get; set;}

		/// <summary>
		/// Reads the id, t_item_bound as an int, then the item time as text, in stream order.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				m_t_item_bound = dis.ReadInt();
				
				t_item_time = dis.ReadUTF();
				
			}
		}
	}
}
