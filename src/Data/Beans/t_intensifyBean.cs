using Data.Containers;

namespace Data.Beans
{
	public class t_intensifyBean : BaseBin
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
		/// t_min_small_level and t_max_small_level are stored as read, with the min read before the
		/// max. LoadData applies no range check between them.
		/// </summary>
		private  int  m_t_min_small_level;
		public  int  t_min_small_level
		{
			set
			{
				m_t_min_small_level = value;
			}
			get
			{
				return m_t_min_small_level;
			}			
		}

		private  int  m_t_max_small_level;
		public  int  t_max_small_level
		{
			set
			{
				m_t_max_small_level = value;
			}
			get
			{
				return m_t_max_small_level;
			}			
		}

		public  string  t_iconResSet{get; set;}

		public  string  t_iconRes{get; set;}

		public  string  t_describe{get; set;}

		public  string  t_target{get; set;}

		public  string  t_openui{get; set;}

		private  int  m_t_openFun;
		public  int  t_openFun
		{
			set
			{
				m_t_openFun = value;
			}
			get
			{
				return m_t_openFun;
			}			
		}

		/// <summary>
		/// Every read takes the next value from the stream, so the order here is the record layout.
		/// Adding a field means inserting its read at the matching position. Null input leaves the
		/// object unchanged.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				m_t_type = dis.ReadInt();
				
				m_t_min_small_level = dis.ReadInt();
				
				m_t_max_small_level = dis.ReadInt();
				
				t_iconResSet = dis.ReadUTF();
				
				t_iconRes = dis.ReadUTF();
				
				t_describe = dis.ReadUTF();
				
				t_target = dis.ReadUTF();
				
				t_openui = dis.ReadUTF();
				
				m_t_openFun = dis.ReadInt();
				
			}
		}
	}
}
