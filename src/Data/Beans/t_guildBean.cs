using Data.Containers;

namespace Data.Beans
{
	public class t_guildBean : BaseBin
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

		private  int  m_t_build_value;
		public  int  t_build_value
		{
			set
			{
				m_t_build_value = value;
			}
			get
			{
				return m_t_build_value;
			}			
		}

		public  string  t_build_donation{get; set;}

		private  int  m_t_build_number;
		public  int  t_build_number
		{
			set
			{
				m_t_build_number = value;
			}
			get
			{
				return m_t_build_number;
			}			
		}

		public  string  t_build_skill{get; set;}

		public  string  t_dungeon_id{get; set;}

		public  string  t_dungeon_reward{get; set;}

		public  string  t_dungeon_devote{get; set;}

		public  string  t_task_id{get; set;}

		/// <summary>
		/// The read order must match the stream exactly, because nothing in the data marks field
		/// boundaries. With a null stream nothing is read and earlier values stay.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				m_t_build_value = dis.ReadInt();
				
				t_build_donation = dis.ReadUTF();
				
				m_t_build_number = dis.ReadInt();
				
				t_build_skill = dis.ReadUTF();
				
				t_dungeon_id = dis.ReadUTF();
				
				t_dungeon_reward = dis.ReadUTF();
				
				t_dungeon_devote = dis.ReadUTF();
				
				t_task_id = dis.ReadUTF();
				
			}
		}
	}
}
