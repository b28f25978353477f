/*
 * Holds one challenge task row of 21 fields, 11 int and 10 string, exposed through plain get and
 * set properties. LoadData fills the fields from a DataInputStream, taking them in declaration
 * order; ints use ReadInt and strings use ReadUTF. Until LoadData runs, or if it gets a null
 * stream, ints stay 0 and strings stay null. No property checks or links its value to another row.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_challenge_taskBean : BaseBin{
		private int m_t_id;
		private string m_t_task_name;
		private string m_t_main_describe;
		/// <summary>
		/// t_trigger_level is stored as text and read with ReadUTF. Code that compares it to a
		/// level has to turn it into a number itself.
		/// </summary>
		private string m_t_trigger_level;
		private int m_t_trigger_online_time;
		private int m_t_trigger_function;
		private int m_t_time_limit;
		private int m_t_countdown;
		private string m_t_describe;
		private int m_t_deliver_type;
		private int m_t_accept_npc_id;
		private int m_t_deliver_npc_id;
		private string m_t_dialogue;
		private int m_t_script_id;
		private string m_t_target;
		private string m_t_reward;
		/// <summary>
		/// A plain int read from the stream. Nothing here checks that it names an existing row.
		/// </summary>
		private int m_t_follow_up_id;
		private string m_t_unopen_hint;
		private string m_t_openui;
		private string m_t_end_need;
		private int m_t_task_ai;
		public t_challenge_taskBean(){}
		public int t_id{
			get{ return m_t_id;}	
			set { m_t_id = value;}
		}
		public string t_task_name{
			get{ return m_t_task_name;}	
			set { m_t_task_name = value;}
		}
		public string t_main_describe{
			get{ return m_t_main_describe;}	
			set { m_t_main_describe = value;}
		}
		public string t_trigger_level{
			get{ return m_t_trigger_level;}	
			set { m_t_trigger_level = value;}
		}
		public int t_trigger_online_time{
			get{ return m_t_trigger_online_time;}	
			set { m_t_trigger_online_time = value;}
		}
		public int t_trigger_function{
			get{ return m_t_trigger_function;}	
			set { m_t_trigger_function = value;}
		}
		public int t_time_limit{
			get{ return m_t_time_limit;}	
			set { m_t_time_limit = value;}
		}
		public int t_countdown{
			get{ return m_t_countdown;}	
			set { m_t_countdown = value;}
		}
		public string t_describe{
			get{ return m_t_describe;}	
			set { m_t_describe = value;}
		}
		public int t_deliver_type{
			get{ return m_t_deliver_type;}	
			set { m_t_deliver_type = value;}
		}
		public int t_accept_npc_id{
			get{ return m_t_accept_npc_id;}	
			set { m_t_accept_npc_id = value;}
		}
		public int t_deliver_npc_id{
			get{ return m_t_deliver_npc_id;}	
			set { m_t_deliver_npc_id = value;}
		}
		public string t_dialogue{
			get{ return m_t_dialogue;}	
			set { m_t_dialogue = value;}
		}
		public int t_script_id{
			get{ return m_t_script_id;}	
			set { m_t_script_id = value;}
		}
		public string t_target{
			get{ return m_t_target;}	
			set { m_t_target = value;}
		}
		public string t_reward{
			get{ return m_t_reward;}	
			set { m_t_reward = value;}
		}
		public int t_follow_up_id{
			get{ return m_t_follow_up_id;}	
			set { m_t_follow_up_id = value;}
		}
		public string t_unopen_hint{
			get{ return m_t_unopen_hint;}	
			set { m_t_unopen_hint = value;}
		}
		public string t_openui{
			get{ return m_t_openui;}	
			set { m_t_openui = value;}
		}
		public string t_end_need{
			get{ return m_t_end_need;}	
			set { m_t_end_need = value;}
		}
		public int t_task_ai{
			get{ return m_t_task_ai;}	
			set { m_t_task_ai = value;}
		}
		/// <summary>
		/// Fills the fields in declaration order, each read continuing from the previous one. The
		/// sequence starts int, string, string, string, int, so t_trigger_level is the third
		/// string. Moving any line misaligns everything after it.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(dis != null){
				m_t_id=dis.ReadInt();
				m_t_task_name=dis.ReadUTF();
				m_t_main_describe=dis.ReadUTF();
				m_t_trigger_level=dis.ReadUTF();
				m_t_trigger_online_time=dis.ReadInt();
				m_t_trigger_function=dis.ReadInt();
				m_t_time_limit=dis.ReadInt();
				m_t_countdown=dis.ReadInt();
				m_t_describe=dis.ReadUTF();
				m_t_deliver_type=dis.ReadInt();
				m_t_accept_npc_id=dis.ReadInt();
				m_t_deliver_npc_id=dis.ReadInt();
				m_t_dialogue=dis.ReadUTF();
				m_t_script_id=dis.ReadInt();
				m_t_target=dis.ReadUTF();
				m_t_reward=dis.ReadUTF();
				m_t_follow_up_id=dis.ReadInt();
				m_t_unopen_hint=dis.ReadUTF();
				m_t_openui=dis.ReadUTF();
				m_t_end_need=dis.ReadUTF();
				m_t_task_ai=dis.ReadInt();
			}
		}
	}
}
