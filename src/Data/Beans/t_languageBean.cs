using Data.Containers;

namespace Data.Beans
{
	/// <summary>
	/// One language row mapping an int id to a text string.
	/// </summary>
	public class t_languageBean : BaseBin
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

		public  string  t_content{get; set;}

		/// <summary>
		/// Reads the text id, then its content string, in that order.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				t_content = dis.ReadUTF();
				
			}
		}
	}
}
