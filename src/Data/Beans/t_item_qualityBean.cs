using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One item-quality row: an id and three color text columns.
	/// </summary>
	public class t_item_qualityBean : BaseBin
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

		public  string  t_color_name{get; set;}

		public  string  t_color_param{get; set;}

		public  string  t_eff_color{get; set;}

		/// <summary>
		/// Reads the id and three color columns in order, and the colors stay unparsed strings
		/// here.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				t_color_name = dis.ReadUTF();
				
				t_color_param = dis.ReadUTF();
				
				t_eff_color = dis.ReadUTF();
				
			}
		}
	}
}
