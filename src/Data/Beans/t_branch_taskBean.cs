/*
 * Holds one branch task row as 35 public properties, 17 int and 18 string, filled in one
 * sequential pass by LoadData. Ints are written straight into private backing fields and strings
 * through auto-property setters; afterwards every value can be replaced through the public
 * setters. Dialogue, target, reward and sign texts are kept raw, and properties are declared in
 * read order, so the class body doubles as a map of the stream layout.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_branch_taskBean : BaseBin
	{
		
		private int m_t_id;
		public int t_id{
			get{return m_t_id;}
			set{m_t_id = value;}
		}
		
		public string t_task_name{get;set;}

		public string t_describe{get;set;}

		public string t_complete_describe{get;set;}

		public string t_accept_dialogue{get;set;}

		public string t_dialogue{get;set;}

		public string t_do_task_dialogue{get;set;}

		private int m_t_touch_type;
		public int t_touch_type{
			get{return m_t_touch_type;}
			set{m_t_touch_type = value;}
		}
		
		public string t_touch_para{get;set;}

		public string t_accept_para{get;set;}

		public string t_cannot_accept{get;set;}

		private int m_t_script_id;
		public int t_script_id{
			get{return m_t_script_id;}
			set{m_t_script_id = value;}
		}
		
		private int m_t_do_task_npc_id;
		public int t_do_task_npc_id{
			get{return m_t_do_task_npc_id;}
			set{m_t_do_task_npc_id = value;}
		}
		
		private int m_t_npc_func_id;
		public int t_npc_func_id{
			get{return m_t_npc_func_id;}
			set{m_t_npc_func_id = value;}
		}
		
		public string t_connnot_accept_ai{get;set;}

		public string t_target{get;set;}

		public string t_end_need{get;set;}

		private int m_t_deliver_type;
		public int t_deliver_type{
			get{return m_t_deliver_type;}
			set{m_t_deliver_type = value;}
		}
		
		private int m_t_deliver_delay;
		public int t_deliver_delay{
			get{return m_t_deliver_delay;}
			set{m_t_deliver_delay = value;}
		}
		
		private int m_t_deliver_npc_id;
		public int t_deliver_npc_id{
			get{return m_t_deliver_npc_id;}
			set{m_t_deliver_npc_id = value;}
		}
		
		private int m_t_accept_type;
		public int t_accept_type{
			get{return m_t_accept_type;}
			set{m_t_accept_type = value;}
		}
		
		private int m_t_accept_npc_id;
		public int t_accept_npc_id{
			get{return m_t_accept_npc_id;}
			set{m_t_accept_npc_id = value;}
		}
		
		private int m_t_serisid;
		public int t_serisid{
			get{return m_t_serisid;}
			set{m_t_serisid = value;}
		}
		
		private int m_t_fake;
		public int t_fake{
			get{return m_t_fake;}
			set{m_t_fake = value;}
		}
		
		public string t_reward{get;set;}

		public string t_task_ai{get;set;}

		private int m_t_can_look;
		public int t_can_look{
			get{return m_t_can_look;}
			set{m_t_can_look = value;}
		}
		
		/// <summary>
		/// A string, not an int, so the raw text is handed back unparsed.
		/// </summary>
		public string t_item_id{get;set;}

		private int m_t_probability;
		public int t_probability{
			get{return m_t_probability;}
			set{m_t_probability = value;}
		}
		
		public string t_accept_sign{get;set;}

		public string t_finish_sign{get;set;}

		public string t_mission_button{get;set;}

		private int m_t_task_cost;
		public int t_task_cost{
			get{return m_t_task_cost;}
			set{m_t_task_cost = value;}
		}
		
		private int m_t_task_paomadeng;
		public int t_task_paomadeng{
			get{return m_t_task_paomadeng;}
			set{m_t_task_paomadeng = value;}
		}
		
		private int m_t_target_spawer;
		public int t_target_spawer{
			get{return m_t_target_spawer;}
			set{m_t_target_spawer = value;}
		}
		
		public t_branch_taskBean()
		{
		}
			
		/// <summary>
		/// Performs exactly 35 reads; position alone binds each value to a property, so adding,
		/// removing or retyping one read shifts every field after it. A null stream skips
		/// everything and leaves ints at 0 and strings null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				// Positions 1–7: int id, then six strings from the task name through the do-task
				// dialogue.
				m_t_id = dis.ReadInt();
				t_task_name = dis.ReadUTF();
				t_describe = dis.ReadUTF();
				t_complete_describe = dis.ReadUTF();
				t_accept_dialogue = dis.ReadUTF();
				t_dialogue = dis.ReadUTF();
				t_do_task_dialogue = dis.ReadUTF();
				// Positions 8–11: int touch type, then three strings.
				m_t_touch_type = dis.ReadInt();
				t_touch_para = dis.ReadUTF();
				t_accept_para = dis.ReadUTF();
				t_cannot_accept = dis.ReadUTF();
				// Positions 12–17: three ints (script, do-task NPC, NPC function), then three
				// strings starting with t_connnot_accept_ai.
				m_t_script_id = dis.ReadInt();
				m_t_do_task_npc_id = dis.ReadInt();
				m_t_npc_func_id = dis.ReadInt();
				t_connnot_accept_ai = dis.ReadUTF();
				t_target = dis.ReadUTF();
				t_end_need = dis.ReadUTF();
				// Positions 18–24 are seven consecutive ints, from t_deliver_type to t_fake.
				m_t_deliver_type = dis.ReadInt();
				m_t_deliver_delay = dis.ReadInt();
				m_t_deliver_npc_id = dis.ReadInt();
				m_t_accept_type = dis.ReadInt();
				m_t_accept_npc_id = dis.ReadInt();
				m_t_serisid = dis.ReadInt();
				m_t_fake = dis.ReadInt();
				// Positions 25–32 mix types: two strings, int t_can_look, string t_item_id, int
				// t_probability, then three strings.
				t_reward = dis.ReadUTF();
				t_task_ai = dis.ReadUTF();
				m_t_can_look = dis.ReadInt();
				t_item_id = dis.ReadUTF();
				m_t_probability = dis.ReadInt();
				t_accept_sign = dis.ReadUTF();
				t_finish_sign = dis.ReadUTF();
				t_mission_button = dis.ReadUTF();
				// The row ends with three ints at positions 33–35.
				m_t_task_cost = dis.ReadInt();
				m_t_task_paomadeng = dis.ReadInt();
				m_t_target_spawer = dis.ReadInt();

			}
		}
	}
}
