using Data.Containers;

namespace Data.Beans
{
	public class t_hongbaoBean : BaseBin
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

		public  string  t_money{get; set;}

		public  string  t_item{get; set;}

		private  int  m_t_content;
		public  int  t_content
		{
			set
			{
				m_t_content = value;
			}
			get
			{
				return m_t_content;
			}			
		}

		/// <summary>
		/// t_min and t_max are read back to back, t_min first; swapping the two reads would swap
		/// the two values.
		/// </summary>
		private  int  m_t_min;
		public  int  t_min
		{
			set
			{
				m_t_min = value;
			}
			get
			{
				return m_t_min;
			}			
		}

		private  int  m_t_max;
		public  int  t_max
		{
			set
			{
				m_t_max = value;
			}
			get
			{
				return m_t_max;
			}			
		}

		private  int  m_t_name;
		public  int  t_name
		{
			set
			{
				m_t_name = value;
			}
			get
			{
				return m_t_name;
			}			
		}

		private  int  m_t_receive_type;
		public  int  t_receive_type
		{
			set
			{
				m_t_receive_type = value;
			}
			get
			{
				return m_t_receive_type;
			}			
		}

		private  int  m_t_type;
		public  int  t_type
		{
			set
			{
				m_t_type = value;
			}
			get
			{
				return m_t_type;
			}			
		}

		/// <summary>
		/// A null stream returns without reading, so a fresh object keeps 0 for its ints and null
		/// for its strings.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				t_money = dis.ReadUTF();
				
				t_item = dis.ReadUTF();
				
				m_t_content = dis.ReadInt();
				
				m_t_min = dis.ReadInt();
				
				m_t_max = dis.ReadInt();
				
				m_t_name = dis.ReadInt();
				
				m_t_receive_type = dis.ReadInt();
				
				m_t_type = dis.ReadInt();
				
			}
		}
	}
}
