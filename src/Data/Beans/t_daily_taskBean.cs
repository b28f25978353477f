/*
 * Holds one daily task row of 28 fields, 13 int and 15 string, through plain get and set
 * properties. LoadData reads every field from a DataInputStream in declaration order, using
 * ReadInt for ints and ReadUTF for strings. A fresh object, or one given a null stream, keeps ints
 * at 0 and strings null. The values are stored as read, with no range checks or links to other
 * rows.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_daily_taskBean : BaseBin{
		private int m_t_id;
		private int m_t_transmigration_level;
		/// <summary>
		/// t_level_section is text, read with ReadUTF, so any level bounds inside it are left for
		/// the caller to interpret.
		/// </summary>
		private string m_t_level_section;
		private string m_t_picture;
		private string m_t_task_name;
		private string m_t_describe;
		private string m_t_complete_describe;
		private string m_t_accept_dialogue;
		private string m_t_dialogue;
		private string m_t_do_task_dialogue;
		private int m_t_script_id;
		private int m_t_do_task_npc_id;
		private int m_t_npc_func_id;
		private int m_t_accept_npc_id;
		private int m_t_deliver_npc_id;
		/// <summary>
		/// t_target is stored as a string, while the npc ids around it are ints. Getting this type
		/// wrong here would also change which read LoadData uses.
		/// </summary>
		private string m_t_target;
		private int m_t_probability;
		private int m_t_deliver_type;
		private int m_t_deliver_delay;
		private string m_t_end_need;
		private string m_t_exp_reward;
		private string m_t_reward;
		private string m_t_extra_bonus;
		private int m_t_deduct_flag;
		private int m_t_serisid;
		private string m_t_accept_sign;
		private string m_t_finish_sign;
		private int m_t_target_spawer;
		public t_daily_taskBean(){}
		public int t_id{
			get{ return m_t_id;}	
			set { m_t_id = value;}
		}
		public int t_transmigration_level{
			get{ return m_t_transmigration_level;}	
			set { m_t_transmigration_level = value;}
		}
		public string t_level_section{
			get{ return m_t_level_section;}	
			set { m_t_level_section = value;}
		}
		public string t_picture{
			get{ return m_t_picture;}	
			set { m_t_picture = value;}
		}
		public string t_task_name{
			get{ return m_t_task_name;}	
			set { m_t_task_name = value;}
		}
		public string t_describe{
			get{ return m_t_describe;}	
			set { m_t_describe = value;}
		}
		public string t_complete_describe{
			get{ return m_t_complete_describe;}	
			set { m_t_complete_describe = value;}
		}
		public string t_accept_dialogue{
			get{ return m_t_accept_dialogue;}	
			set { m_t_accept_dialogue = value;}
		}
		public string t_dialogue{
			get{ return m_t_dialogue;}	
			set { m_t_dialogue = value;}
		}
		public string t_do_task_dialogue{
			get{ return m_t_do_task_dialogue;}	
			set { m_t_do_task_dialogue = value;}
		}
		public int t_script_id{
			get{ return m_t_script_id;}	
			set { m_t_script_id = value;}
		}
		public int t_do_task_npc_id{
			get{ return m_t_do_task_npc_id;}	
			set { m_t_do_task_npc_id = value;}
		}
		public int t_npc_func_id{
			get{ return m_t_npc_func_id;}	
			set { m_t_npc_func_id = value;}
		}
		public int t_accept_npc_id{
			get{ return m_t_accept_npc_id;}	
			set { m_t_accept_npc_id = value;}
		}
		public int t_deliver_npc_id{
			get{ return m_t_deliver_npc_id;}	
			set { m_t_deliver_npc_id = value;}
		}
		public string t_target{
			get{ return m_t_target;}	
			set { m_t_target = value;}
		}
		public int t_probability{
			get{ return m_t_probability;}	
			set { m_t_probability = value;}
		}
		public int t_deliver_type{
			get{ return m_t_deliver_type;}	
			set { m_t_deliver_type = value;}
		}
		public int t_deliver_delay{
			get{ return m_t_deliver_delay;}	
			set { m_t_deliver_delay = value;}
		}
		public string t_end_need{
			get{ return m_t_end_need;}	
			set { m_t_end_need = value;}
		}
		public string t_exp_reward{
			get{ return m_t_exp_reward;}	
			set { m_t_exp_reward = value;}
		}
		public string t_reward{
			get{ return m_t_reward;}	
			set { m_t_reward = value;}
		}
		public string t_extra_bonus{
			get{ return m_t_extra_bonus;}	
			set { m_t_extra_bonus = value;}
		}
		public int t_deduct_flag{
			get{ return m_t_deduct_flag;}	
			set { m_t_deduct_flag = value;}
		}
		public int t_serisid{
			get{ return m_t_serisid;}	
			set { m_t_serisid = value;}
		}
		public string t_accept_sign{
			get{ return m_t_accept_sign;}	
			set { m_t_accept_sign = value;}
		}
		public string t_finish_sign{
			get{ return m_t_finish_sign;}	
			set { m_t_finish_sign = value;}
		}
		public int t_target_spawer{
			get{ return m_t_target_spawer;}	
			set { m_t_target_spawer = value;}
		}
		/// <summary>
		/// Fills all 28 fields in declaration order. After two ints come eight strings in a row,
		/// then five ints, one string, three ints, four strings, two ints, two strings and a final
		/// int. Any change to this sequence misaligns every field that follows.
		/// </summary>
		public void LoadData(DataInputStream dis){
			// A null stream skips all reads, leaving the previous values in place.
			if(dis != null){
				m_t_id=dis.ReadInt();
				m_t_transmigration_level=dis.ReadInt();
				m_t_level_section=dis.ReadUTF();
				m_t_picture=dis.ReadUTF();
				m_t_task_name=dis.ReadUTF();
				m_t_describe=dis.ReadUTF();
				m_t_complete_describe=dis.ReadUTF();
				m_t_accept_dialogue=dis.ReadUTF();
				m_t_dialogue=dis.ReadUTF();
				m_t_do_task_dialogue=dis.ReadUTF();
				m_t_script_id=dis.ReadInt();
				m_t_do_task_npc_id=dis.ReadInt();
				m_t_npc_func_id=dis.ReadInt();
				m_t_accept_npc_id=dis.ReadInt();
				m_t_deliver_npc_id=dis.ReadInt();
				m_t_target=dis.ReadUTF();
				m_t_probability=dis.ReadInt();
				m_t_deliver_type=dis.ReadInt();
				m_t_deliver_delay=dis.ReadInt();
				m_t_end_need=dis.ReadUTF();
				m_t_exp_reward=dis.ReadUTF();
				m_t_reward=dis.ReadUTF();
				m_t_extra_bonus=dis.ReadUTF();
				m_t_deduct_flag=dis.ReadInt();
				m_t_serisid=dis.ReadInt();
				m_t_accept_sign=dis.ReadUTF();
				m_t_finish_sign=dis.ReadUTF();
				m_t_target_spawer=dis.ReadInt();
			}
		}
	}
}
