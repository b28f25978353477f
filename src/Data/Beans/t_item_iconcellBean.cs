using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One icon-cell row: an id plus icon and icon set text.
	/// </summary>
	public class t_item_iconcellBean : BaseBin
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

		public  string  t_item_icon{get; set;}

		public  string  t_item_icon_set{get; set;}

		/// <summary>
		/// Reads the id, then icon and icon set as strings, matching the stream order.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				t_item_icon = dis.ReadUTF();
				
				t_item_icon_set = dis.ReadUTF();
				
			}
		}
	}
}
