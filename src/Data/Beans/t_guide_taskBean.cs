using Data.Containers;

namespace Data.Beans
{
	public class t_guide_taskBean : BaseBin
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

		public  string  t_task_name{get; set;}

		public  string  t_dialogue{get; set;}

		public  string  t_guide_describe{get; set;}

		private  int  m_t_script_id;
		public  int  t_script_id
		{
			set
			{
				m_t_script_id = value;
			}
			get
			{
				return m_t_script_id;
			}			
		}

		public  string  t_target{get; set;}

		public  string  t_end_need{get; set;}

		private  int  m_t_deliver_type;
		public  int  t_deliver_type
		{
			set
			{
				m_t_deliver_type = value;
			}
			get
			{
				return m_t_deliver_type;
			}			
		}

		private  int  m_t_accept_npc_id;
		public  int  t_accept_npc_id
		{
			set
			{
				m_t_accept_npc_id = value;
			}
			get
			{
				return m_t_accept_npc_id;
			}			
		}

		private  int  m_t_deliver_npc_id;
		public  int  t_deliver_npc_id
		{
			set
			{
				m_t_deliver_npc_id = value;
			}
			get
			{
				return m_t_deliver_npc_id;
			}			
		}

		public  string  t_reward{get; set;}

		private  int  m_t_follow_up_id;
		public  int  t_follow_up_id
		{
			set
			{
				m_t_follow_up_id = value;
			}
			get
			{
				return m_t_follow_up_id;
			}			
		}

		public  string  t_unopen_hint{get; set;}

		public  string  t_openui{get; set;}

		/// <summary>
		/// The read sequence is id, three strings, script id, two strings, three ints, t_reward,
		/// follow-up id, then two strings. The stream must match this exactly, since a string read
		/// where an int was written misaligns everything after it. A null stream skips all reads.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				t_task_name = dis.ReadUTF();
				
				t_dialogue = dis.ReadUTF();
				
				t_guide_describe = dis.ReadUTF();
				
				m_t_script_id = dis.ReadInt();
				
				t_target = dis.ReadUTF();
				
				t_end_need = dis.ReadUTF();
				
				m_t_deliver_type = dis.ReadInt();
				
				m_t_accept_npc_id = dis.ReadInt();
				
				m_t_deliver_npc_id = dis.ReadInt();
				
				t_reward = dis.ReadUTF();
				
				m_t_follow_up_id = dis.ReadInt();
				
				t_unopen_hint = dis.ReadUTF();
				
				t_openui = dis.ReadUTF();
				
			}
		}
	}
}
