using Data.Containers;

namespace Data.Beans
{
	public class t_guild_skillBean : BaseBin
	{
		public  string  t_skill_id{get; set;}

		private  int  m_t_skill_buff;
		public  int  t_skill_buff
		{
			set
			{
				m_t_skill_buff = value;
			}
			get
			{
				return m_t_skill_buff;
			}			
		}

		public  string  t_name{get; set;}

		public  string  t_discribe{get; set;}

		public  string  t_next_discribe{get; set;}

		public  string  t_icon_atlas{get; set;}

		public  string  t_icon{get; set;}

		private  int  m_t_consume_contribution;
		public  int  t_consume_contribution
		{
			set
			{
				m_t_consume_contribution = value;
			}
			get
			{
				return m_t_consume_contribution;
			}			
		}

		public  string  t_open_level{get; set;}

		private  int  m_t_broadcast;
		public  int  t_broadcast
		{
			set
			{
				m_t_broadcast = value;
			}
			get
			{
				return m_t_broadcast;
			}			
		}

		/// <summary>
		/// Reads a string, an int, five strings, an int, a string and an int, in declaration order.
		/// t_open_level is kept as a string and t_consume_contribution as an int, as the stream
		/// stores them. A null stream leaves every field untouched.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				t_skill_id = dis.ReadUTF();
				
				m_t_skill_buff = dis.ReadInt();
				
				t_name = dis.ReadUTF();
				
				t_discribe = dis.ReadUTF();
				
				t_next_discribe = dis.ReadUTF();
				
				t_icon_atlas = dis.ReadUTF();
				
				t_icon = dis.ReadUTF();
				
				m_t_consume_contribution = dis.ReadInt();
				
				t_open_level = dis.ReadUTF();
				
				m_t_broadcast = dis.ReadInt();
				
			}
		}
	}
}
