using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One hang-shop row: id, item text, point cost.
	/// </summary>
	public class t_hang_shopBean : BaseBin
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

		public  string  t_item_number{get; set;}

		private  int  m_t_point_cost;
		public  int  t_point_cost
		{
			set
			{
				m_t_point_cost = value;
			}
			get
			{
				return m_t_point_cost;
			}			
		}

		/// <summary>
		/// Reads id, item text and point cost in that order, with only the middle column a string.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				t_item_number = dis.ReadUTF();
				
				m_t_point_cost = dis.ReadInt();
				
			}
		}
	}
}
