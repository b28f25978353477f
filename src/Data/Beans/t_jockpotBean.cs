using Data.Containers;

namespace Data.Beans
{
	public class t_jockpotBean : BaseBin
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

		public  string  t_item{get; set;}

		private  int  m_t_sheet;
		public  int  t_sheet
		{
			set
			{
				m_t_sheet = value;
			}
			get
			{
				return m_t_sheet;
			}			
		}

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

		private  int  m_t_point;
		public  int  t_point
		{
			set
			{
				m_t_point = value;
			}
			get
			{
				return m_t_point;
			}			
		}

		/// <summary>
		/// Reads in declaration order with nothing marking field boundaries, so the order here
		/// defines the layout. A null stream reads nothing.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				t_item = dis.ReadUTF();
				
				m_t_sheet = dis.ReadInt();
				
				m_t_priority = dis.ReadInt();
				
				m_t_point = dis.ReadInt();
				
			}
		}
	}
}
