using Data.Containers;

namespace Data.Beans
{
	public class t_lotteryBean : BaseBin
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

		private  int  m_t_price;
		public  int  t_price
		{
			set
			{
				m_t_price = value;
			}
			get
			{
				return m_t_price;
			}			
		}

		private  int  m_t_total_price;
		public  int  t_total_price
		{
			set
			{
				m_t_total_price = value;
			}
			get
			{
				return m_t_total_price;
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

		private  int  m_t_reset_price;
		public  int  t_reset_price
		{
			set
			{
				m_t_reset_price = value;
			}
			get
			{
				return m_t_reset_price;
			}			
		}

		private  int  m_t_total_point;
		public  int  t_total_point
		{
			set
			{
				m_t_total_point = value;
			}
			get
			{
				return m_t_total_point;
			}			
		}

		/// <summary>
		/// Since every value is an int, reordering these reads would not change any read's type,
		/// only which field gets which number, so the order must match the stream. A null stream
		/// leaves fields at their prior values.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				m_t_price = dis.ReadInt();
				
				m_t_total_price = dis.ReadInt();
				
				m_t_point = dis.ReadInt();
				
				m_t_reset_price = dis.ReadInt();
				
				m_t_total_point = dis.ReadInt();
				
			}
		}
	}
}
