using Data.Containers;

namespace Data.Beans
{
	public class t_guardianBean : BaseBin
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

		private  int  m_t_open_duration;
		public  int  t_open_duration
		{
			set
			{
				m_t_open_duration = value;
			}
			get
			{
				return m_t_open_duration;
			}			
		}

		private  int  m_t_guild_level;
		public  int  t_guild_level
		{
			set
			{
				m_t_guild_level = value;
			}
			get
			{
				return m_t_guild_level;
			}			
		}

		private  int  m_t_shutdown_advance;
		public  int  t_shutdown_advance
		{
			set
			{
				m_t_shutdown_advance = value;
			}
			get
			{
				return m_t_shutdown_advance;
			}			
		}

		private  int  m_t_enter_notify;
		public  int  t_enter_notify
		{
			set
			{
				m_t_enter_notify = value;
			}
			get
			{
				return m_t_enter_notify;
			}			
		}

		public  string  t_npc_ai{get; set;}

		public  string  t_monster_list{get; set;}

		public  string  t_npc_list{get; set;}

		public  string  t_helper_list{get; set;}

		public  string  t_path_list{get; set;}

		public  string  t_refresh_time{get; set;}

		public  string  t_buff_list{get; set;}

		public  string  t_join_in{get; set;}

		public  string  t_guild_auction{get; set;}

		public  string  t_rank_auction{get; set;}

		public  string  t_exp_duration{get; set;}

		/// <summary>
		/// The reads run in a fixed order that must match the stream's layout. Moving or dropping
		/// one read would shift every later value into the wrong field. A null stream leaves all
		/// fields as they were.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				m_t_open_duration = dis.ReadInt();
				
				m_t_guild_level = dis.ReadInt();
				
				m_t_shutdown_advance = dis.ReadInt();
				
				m_t_enter_notify = dis.ReadInt();
				
				t_npc_ai = dis.ReadUTF();
				
				t_monster_list = dis.ReadUTF();
				
				t_npc_list = dis.ReadUTF();
				
				t_helper_list = dis.ReadUTF();
				
				t_path_list = dis.ReadUTF();
				
				t_refresh_time = dis.ReadUTF();
				
				t_buff_list = dis.ReadUTF();
				
				t_join_in = dis.ReadUTF();
				
				t_guild_auction = dis.ReadUTF();
				
				t_rank_auction = dis.ReadUTF();
				
				t_exp_duration = dis.ReadUTF();
				
			}
		}
	}
}
