/*
 * Holds one row of the activity table as 74 public properties, 38 int and 36 string, filled by
 * LoadData in a single sequential pass over a DataInputStream. Int properties wrap private fields
 * that LoadData writes directly, while string properties are auto-properties assigned through
 * their setters; all can be overwritten afterwards through the public setters. Nothing here checks
 * or parses a value, so numeric codes and texts such as rewards, costs and time parameters stay
 * exactly as read. Properties are declared in the same order they are read, so reading down the
 * class gives the stream layout.
 */
using UnityEngine;
using Data.Containers;

namespace Data.Beans
{
	public class t_activityBean : BaseBin
	{
		
		private int m_t_id;
		public int t_id{
			get{return m_t_id;}
			set{m_t_id = value;}
		}
		
		public string t_name{get;set;}

		private int m_t_sort;
		public int t_sort{
			get{return m_t_sort;}
			set{m_t_sort = value;}
		}
		
		public string t_describe{get;set;}

		public string t_rule{get;set;}

		public string t_activity_detail{get;set;}

		private int m_t_hall_type;
		public int t_hall_type{
			get{return m_t_hall_type;}
			set{m_t_hall_type = value;}
		}
		
		private int m_t_present_type;
		public int t_present_type{
			get{return m_t_present_type;}
			set{m_t_present_type = value;}
		}
		
		private int m_t_Subtab;
		public int t_Subtab{
			get{return m_t_Subtab;}
			set{m_t_Subtab = value;}
		}
		
		private int m_t_activity_type;
		public int t_activity_type{
			get{return m_t_activity_type;}
			set{m_t_activity_type = value;}
		}
		
		private int m_t_activity_kind;
		public int t_activity_kind{
			get{return m_t_activity_kind;}
			set{m_t_activity_kind = value;}
		}
		
		private int m_t_server_time;
		public int t_server_time{
			get{return m_t_server_time;}
			set{m_t_server_time = value;}
		}
		
		private int m_t_time;
		public int t_time{
			get{return m_t_time;}
			set{m_t_time = value;}
		}
		
		private int m_t_time_cost;
		public int t_time_cost{
			get{return m_t_time_cost;}
			set{m_t_time_cost = value;}
		}
		
		/// <summary>
		/// Rewards and extra rewards are plain strings; LoadData does not check their format.
		/// </summary>
		public string t_reward{get;set;}

		public string t_extra_reward{get;set;}

		public string t_extra_finish_param{get;set;}

		private int m_t_dynamic;
		public int t_dynamic{
			get{return m_t_dynamic;}
			set{m_t_dynamic = value;}
		}
		
		private int m_t_finish_type;
		public int t_finish_type{
			get{return m_t_finish_type;}
			set{m_t_finish_type = value;}
		}
		
		private int m_t_recommend;
		public int t_recommend{
			get{return m_t_recommend;}
			set{m_t_recommend = value;}
		}
		
		private int m_t_loopTime;
		public int t_loopTime{
			get{return m_t_loopTime;}
			set{m_t_loopTime = value;}
		}
		
		private int m_t_open_time_type;
		public int t_open_time_type{
			get{return m_t_open_time_type;}
			set{m_t_open_time_type = value;}
		}
		
		public string t_open_time_params{get;set;}

		public string t_close_time_params{get;set;}

		public string t_close_award{get;set;}

		public string t_time_desc{get;set;}

		public string t_open_week{get;set;}

		public string t_open_time{get;set;}

		/// <summary>
		/// Stored as a string, not an int; LoadData keeps the raw text, so any numbers inside it
		/// must be parsed by whoever reads this property.
		/// </summary>
		public string t_level_limit{get;set;}

		private int m_t_function_id;
		public int t_function_id{
			get{return m_t_function_id;}
			set{m_t_function_id = value;}
		}
		
		private int m_t_calendar_time;
		public int t_calendar_time{
			get{return m_t_calendar_time;}
			set{m_t_calendar_time = value;}
		}
		
		public string t_gift_look{get;set;}

		private int m_t_activate_type;
		public int t_activate_type{
			get{return m_t_activate_type;}
			set{m_t_activate_type = value;}
		}
		
		private int m_t_activate_script;
		public int t_activate_script{
			get{return m_t_activate_script;}
			set{m_t_activate_script = value;}
		}
		
		public string t_activate_param{get;set;}

		private int m_t_script;
		public int t_script{
			get{return m_t_script;}
			set{m_t_script = value;}
		}
		
		public string t_finish_param{get;set;}

		private int m_t_fuben_id;
		public int t_fuben_id{
			get{return m_t_fuben_id;}
			set{m_t_fuben_id = value;}
		}
		
		public string t_icon{get;set;}

		public string t_icon_set{get;set;}

		public string t_icon_mainUI{get;set;}

		public string t_icon_mainAtlas{get;set;}

		private int m_t_activity_number;
		public int t_activity_number{
			get{return m_t_activity_number;}
			set{m_t_activity_number = value;}
		}
		
		private int m_t_produce_target;
		public int t_produce_target{
			get{return m_t_produce_target;}
			set{m_t_produce_target = value;}
		}
		
		private int m_t_act_type;
		public int t_act_type{
			get{return m_t_act_type;}
			set{m_t_act_type = value;}
		}
		
		private int m_t_daily_activity;
		public int t_daily_activity{
			get{return m_t_daily_activity;}
			set{m_t_daily_activity = value;}
		}
		
		private int m_t_cooldown;
		public int t_cooldown{
			get{return m_t_cooldown;}
			set{m_t_cooldown = value;}
		}
		
		private int m_t_can_sweep;
		public int t_can_sweep{
			get{return m_t_can_sweep;}
			set{m_t_can_sweep = value;}
		}
		
		private int m_t_sweep_level;
		public int t_sweep_level{
			get{return m_t_sweep_level;}
			set{m_t_sweep_level = value;}
		}
		
		public string t_sweep_cost{get;set;}

		private int m_t_reroll_time;
		public int t_reroll_time{
			get{return m_t_reroll_time;}
			set{m_t_reroll_time = value;}
		}
		
		private int m_t_spawer_id;
		public int t_spawer_id{
			get{return m_t_spawer_id;}
			set{m_t_spawer_id = value;}
		}
		
		/// <summary>
		/// A string despite the id-like name, unlike the int id fields around it; it is read at
		/// position 53.
		/// </summary>
		public string t_map_id{get;set;}

		private int m_t_boss_time;
		public int t_boss_time{
			get{return m_t_boss_time;}
			set{m_t_boss_time = value;}
		}
		
		public string t_join_cost{get;set;}

		private int m_t_show_go_button;
		public int t_show_go_button{
			get{return m_t_show_go_button;}
			set{m_t_show_go_button = value;}
		}
		
		public string t_message{get;set;}

		public string t_system_message{get;set;}

		public string t_monster_attack_city_spawers{get;set;}

		public string t_pay_reward_week{get;set;}

		public string t_pay_reward_time{get;set;}

		public string t_refreshType{get;set;}

		private int m_t_formType;
		public int t_formType{
			get{return m_t_formType;}
			set{m_t_formType = value;}
		}
		
		public string t_dungeon_list{get;set;}

		public string t_img{get;set;}

		public string t_img_set{get;set;}

		/// <summary>
		/// Also held as raw text rather than as an int level.
		/// </summary>
		public string t_vip{get;set;}

		private int m_t_out_btn;
		public int t_out_btn{
			get{return m_t_out_btn;}
			set{m_t_out_btn = value;}
		}
		
		private int m_t_guardian_id;
		public int t_guardian_id{
			get{return m_t_guardian_id;}
			set{m_t_guardian_id = value;}
		}
		
		private int m_t_join_type;
		public int t_join_type{
			get{return m_t_join_type;}
			set{m_t_join_type = value;}
		}
		
		public string t_join_type_param{get;set;}

		public string t_system_prompt{get;set;}

		private int m_t_open_prompt;
		public int t_open_prompt{
			get{return m_t_open_prompt;}
			set{m_t_open_prompt = value;}
		}
		
		private int m_t_end_prompt;
		public int t_end_prompt{
			get{return m_t_end_prompt;}
			set{m_t_end_prompt = value;}
		}
		
		/// <summary>
		/// Leaves every field at its default until LoadData or the setters fill it.
		/// </summary>
		public t_activityBean()
		{
		}
			
		/// <summary>
		/// Issues exactly 74 reads, one ReadInt or ReadUTF per property in declaration order. The
		/// stream carries no names, so position alone decides which value lands in which property:
		/// inserting, dropping or reordering a read, or swapping ReadInt for ReadUTF, misaligns
		/// every later field. For example, reading position 2 with ReadInt instead of ReadUTF would
		/// make t_sort and everything after it start at the wrong offset. A null stream skips the
		/// whole body, leaving ints at 0 and strings null.
		/// </summary>
		public void LoadData(DataInputStream dis)
		{
			if(dis != null)
			{
				// Positions 1–6: int id, string name, int sort, then three strings.
				m_t_id = dis.ReadInt();
				t_name = dis.ReadUTF();
				m_t_sort = dis.ReadInt();
				t_describe = dis.ReadUTF();
				t_rule = dis.ReadUTF();
				t_activity_detail = dis.ReadUTF();
				// Positions 7–14 are eight consecutive ints ending with t_time_cost.
				m_t_hall_type = dis.ReadInt();
				m_t_present_type = dis.ReadInt();
				m_t_Subtab = dis.ReadInt();
				m_t_activity_type = dis.ReadInt();
				m_t_activity_kind = dis.ReadInt();
				m_t_server_time = dis.ReadInt();
				m_t_time = dis.ReadInt();
				m_t_time_cost = dis.ReadInt();
				// Positions 15–17 are strings, then 18–22 are five ints ending with
				// t_open_time_type.
				t_reward = dis.ReadUTF();
				t_extra_reward = dis.ReadUTF();
				t_extra_finish_param = dis.ReadUTF();
				m_t_dynamic = dis.ReadInt();
				m_t_finish_type = dis.ReadInt();
				m_t_recommend = dis.ReadInt();
				m_t_loopTime = dis.ReadInt();
				m_t_open_time_type = dis.ReadInt();
				// Positions 23–29 are seven strings, including t_open_week, t_open_time and
				// t_level_limit as text.
				t_open_time_params = dis.ReadUTF();
				t_close_time_params = dis.ReadUTF();
				t_close_award = dis.ReadUTF();
				t_time_desc = dis.ReadUTF();
				t_open_week = dis.ReadUTF();
				t_open_time = dis.ReadUTF();
				t_level_limit = dis.ReadUTF();
				// Positions 30–38 switch between int and string almost every read, so check each
				// call's type when editing this stretch.
				m_t_function_id = dis.ReadInt();
				m_t_calendar_time = dis.ReadInt();
				t_gift_look = dis.ReadUTF();
				m_t_activate_type = dis.ReadInt();
				m_t_activate_script = dis.ReadInt();
				t_activate_param = dis.ReadUTF();
				m_t_script = dis.ReadInt();
				t_finish_param = dis.ReadUTF();
				m_t_fuben_id = dis.ReadInt();
				// Four icon strings (39–42), seven ints (43–49), then the sweep cost string at 50.
				t_icon = dis.ReadUTF();
				t_icon_set = dis.ReadUTF();
				t_icon_mainUI = dis.ReadUTF();
				t_icon_mainAtlas = dis.ReadUTF();
				m_t_activity_number = dis.ReadInt();
				m_t_produce_target = dis.ReadInt();
				m_t_act_type = dis.ReadInt();
				m_t_daily_activity = dis.ReadInt();
				m_t_cooldown = dis.ReadInt();
				m_t_can_sweep = dis.ReadInt();
				m_t_sweep_level = dis.ReadInt();
				t_sweep_cost = dis.ReadUTF();
				// Positions 51–56: two ints, t_map_id as a string, an int, t_join_cost as a
				// string, then an int.
				m_t_reroll_time = dis.ReadInt();
				m_t_spawer_id = dis.ReadInt();
				t_map_id = dis.ReadUTF();
				m_t_boss_time = dis.ReadInt();
				t_join_cost = dis.ReadUTF();
				m_t_show_go_button = dis.ReadInt();
				// Positions 57–62 are six strings, 63 is the int t_formType, and 64–67 are four
				// strings ending with t_vip.
				t_message = dis.ReadUTF();
				t_system_message = dis.ReadUTF();
				t_monster_attack_city_spawers = dis.ReadUTF();
				t_pay_reward_week = dis.ReadUTF();
				t_pay_reward_time = dis.ReadUTF();
				t_refreshType = dis.ReadUTF();
				m_t_formType = dis.ReadInt();
				t_dungeon_list = dis.ReadUTF();
				t_img = dis.ReadUTF();
				t_img_set = dis.ReadUTF();
				t_vip = dis.ReadUTF();
				// Last stretch: three ints (68–70), two strings (71–72) and two ints (73–74),
				// closing the 74-read row.
				m_t_out_btn = dis.ReadInt();
				m_t_guardian_id = dis.ReadInt();
				m_t_join_type = dis.ReadInt();
				t_join_type_param = dis.ReadUTF();
				t_system_prompt = dis.ReadUTF();
				m_t_open_prompt = dis.ReadInt();
				m_t_end_prompt = dis.ReadInt();

			}
		}
	}
}
