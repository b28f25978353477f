using Data.Containers;

namespace Data.Beans
{
	public class t_itemBean : BaseBin
	{
		private  int  m_t_id;
		/// <summary>
		/// The setter and getter only pass the value through. Every int property in this class has
		/// this shape, with no validation.
		/// </summary>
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

		public  string  t_name{get; set;}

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

		private  int  m_t_client_script;
		public  int  t_client_script
		{
			set
			{
				m_t_client_script = value;
			}
			get
			{
				return m_t_client_script;
			}			
		}

		private  int  m_t_script;
		public  int  t_script
		{
			set
			{
				m_t_script = value;
			}
			get
			{
				return m_t_script;
			}			
		}

		private  int  m_t_auto_use;
		public  int  t_auto_use
		{
			set
			{
				m_t_auto_use = value;
			}
			get
			{
				return m_t_auto_use;
			}			
		}

		private  int  m_t_can_use;
		public  int  t_can_use
		{
			set
			{
				m_t_can_use = value;
			}
			get
			{
				return m_t_can_use;
			}			
		}

		private  int  m_t_use_tips;
		public  int  t_use_tips
		{
			set
			{
				m_t_use_tips = value;
			}
			get
			{
				return m_t_use_tips;
			}			
		}

		private  int  m_t_max;
		public  int  t_max
		{
			set
			{
				m_t_max = value;
			}
			get
			{
				return m_t_max;
			}			
		}

		private  int  m_t_sell;
		public  int  t_sell
		{
			set
			{
				m_t_sell = value;
			}
			get
			{
				return m_t_sell;
			}			
		}

		/// <summary>
		/// An int taken as read; LoadData puts no bound or sign rule on it, so negative values pass
		/// through unchanged.
		/// </summary>
		private  int  m_t_sell_price;
		public  int  t_sell_price
		{
			set
			{
				m_t_sell_price = value;
			}
			get
			{
				return m_t_sell_price;
			}			
		}

		private  int  m_t_sell_confirm;
		public  int  t_sell_confirm
		{
			set
			{
				m_t_sell_confirm = value;
			}
			get
			{
				return m_t_sell_confirm;
			}			
		}

		private  int  m_t_evolve_level;
		public  int  t_evolve_level
		{
			set
			{
				m_t_evolve_level = value;
			}
			get
			{
				return m_t_evolve_level;
			}			
		}

		private  int  m_t_level;
		public  int  t_level
		{
			set
			{
				m_t_level = value;
			}
			get
			{
				return m_t_level;
			}			
		}

		private  int  m_t_notice;
		public  int  t_notice
		{
			set
			{
				m_t_notice = value;
			}
			get
			{
				return m_t_notice;
			}			
		}

		/// <summary>
		/// t_describe is the second string in the record, after t_name.
		/// </summary>
		public  string  t_describe{get; set;}

		private  int  m_t_use_music;
		public  int  t_use_music
		{
			set
			{
				m_t_use_music = value;
			}
			get
			{
				return m_t_use_music;
			}			
		}

		private  int  m_t_whethet_batch;
		public  int  t_whethet_batch
		{
			set
			{
				m_t_whethet_batch = value;
			}
			get
			{
				return m_t_whethet_batch;
			}			
		}

		public  string  t_item_limit{get; set;}

		private  int  m_t_item_give;
		public  int  t_item_give
		{
			set
			{
				m_t_item_give = value;
			}
			get
			{
				return m_t_item_give;
			}			
		}

		public  string  t_item_time{get; set;}

		public  string  t_item_parameter{get; set;}

		private  int  m_t_item_bound;
		public  int  t_item_bound
		{
			set
			{
				m_t_item_bound = value;
			}
			get
			{
				return m_t_item_bound;
			}			
		}

		private  int  m_t_state_limit;
		public  int  t_state_limit
		{
			set
			{
				m_t_state_limit = value;
			}
			get
			{
				return m_t_state_limit;
			}			
		}

		private  int  m_t_default;
		public  int  t_default
		{
			set
			{
				m_t_default = value;
			}
			get
			{
				return m_t_default;
			}			
		}

		public  string  t_item_icond{get; set;}

		public  string  t_itme_icondtj{get; set;}

		private  int  m_t_append;
		public  int  t_append
		{
			set
			{
				m_t_append = value;
			}
			get
			{
				return m_t_append;
			}			
		}

		/// <summary>
		/// t_item_icon and t_item_icon_set are read as a pair, icon first.
		/// </summary>
		public  string  t_item_icon{get; set;}

		public  string  t_item_icon_set{get; set;}

		public  string  t_lv_describle{get; set;}

		public  string  t_decomposition_item{get; set;}

		public  string  t_synthesis_item{get; set;}

		public  string  t_synthesis_order{get; set;}

		private  int  m_t_can_drop;
		public  int  t_can_drop
		{
			set
			{
				m_t_can_drop = value;
			}
			get
			{
				return m_t_can_drop;
			}			
		}

		private  int  m_t_goodevil;
		public  int  t_goodevil
		{
			set
			{
				m_t_goodevil = value;
			}
			get
			{
				return m_t_goodevil;
			}			
		}

		public  string  t_gold{get; set;}

		private  int  m_t_cooldown;
		public  int  t_cooldown
		{
			set
			{
				m_t_cooldown = value;
			}
			get
			{
				return m_t_cooldown;
			}			
		}

		private  int  m_t_auction_sell;
		public  int  t_auction_sell
		{
			set
			{
				m_t_auction_sell = value;
			}
			get
			{
				return m_t_auction_sell;
			}			
		}

		public  string  t_drop_model{get; set;}

		public  string  t_drop_modeltidai{get; set;}

		public  string  t_item_drop_icon{get; set;}

		public  string  t_item_drop_icon_set{get; set;}

		private  int  m_t_item_drop_special_effect;
		public  int  t_item_drop_special_effect
		{
			set
			{
				m_t_item_drop_special_effect = value;
			}
			get
			{
				return m_t_item_drop_special_effect;
			}			
		}

		private  int  m_t_warehouse_integral;
		public  int  t_warehouse_integral
		{
			set
			{
				m_t_warehouse_integral = value;
			}
			get
			{
				return m_t_warehouse_integral;
			}			
		}

		public  string  t_item_come{get; set;}

		private  int  m_t_item_show;
		public  int  t_item_show
		{
			set
			{
				m_t_item_show = value;
			}
			get
			{
				return m_t_item_show;
			}			
		}

		private  int  m_t_can_show_pop;
		public  int  t_can_show_pop
		{
			set
			{
				m_t_can_show_pop = value;
			}
			get
			{
				return m_t_can_show_pop;
			}			
		}

		private  int  m_t_can_show_get;
		public  int  t_can_show_get
		{
			set
			{
				m_t_can_show_get = value;
			}
			get
			{
				return m_t_can_show_get;
			}			
		}

		private  int  m_t_give_gift_script;
		public  int  t_give_gift_script
		{
			set
			{
				m_t_give_gift_script = value;
			}
			get
			{
				return m_t_give_gift_script;
			}			
		}

		public  string  t_paimaihang_daleixing{get; set;}

		public  string  t_subtype{get; set;}

		private  int  m_t_countdown;
		public  int  t_countdown
		{
			set
			{
				m_t_countdown = value;
			}
			get
			{
				return m_t_countdown;
			}			
		}

		public  string  t_world_drop{get; set;}

		public  string  t_personal_drop{get; set;}

		private  int  m_t_pack_broadcast;
		public  int  t_pack_broadcast
		{
			set
			{
				m_t_pack_broadcast = value;
			}
			get
			{
				return m_t_pack_broadcast;
			}			
		}

		private  int  m_t_resume_service;
		public  int  t_resume_service
		{
			set
			{
				m_t_resume_service = value;
			}
			get
			{
				return m_t_resume_service;
			}			
		}

		private  int  m_t_mark;
		public  int  t_mark
		{
			set
			{
				m_t_mark = value;
			}
			get
			{
				return m_t_mark;
			}			
		}

		private  int  m_t_modeltype;
		public  int  t_modeltype
		{
			set
			{
				m_t_modeltype = value;
			}
			get
			{
				return m_t_modeltype;
			}			
		}

		private  int  m_t_skinid;
		public  int  t_skinid
		{
			set
			{
				m_t_skinid = value;
			}
			get
			{
				return m_t_skinid;
			}			
		}

		/// <summary>
		/// Reads the whole record in one pass. The stream carries no field names or counts, so each
		/// value lands in a field purely by position. If one read is added, removed or switched
		/// between int and string, every later field is filled from the wrong data. A null stream
		/// skips all 60 reads and leaves existing values in place.
		/// </summary>
		public void LoadData(DataInputStream dis) {
			if(dis != null) {
			
				m_t_id = dis.ReadInt();
				
				t_name = dis.ReadUTF();
				
				// From t_type through t_notice, thirteen ints are read in a row; t_describe is the
				// next string.
				m_t_type = dis.ReadInt();
				
				m_t_client_script = dis.ReadInt();
				
				m_t_script = dis.ReadInt();
				
				m_t_auto_use = dis.ReadInt();
				
				m_t_can_use = dis.ReadInt();
				
				m_t_use_tips = dis.ReadInt();
				
				m_t_max = dis.ReadInt();
				
				m_t_sell = dis.ReadInt();
				
				m_t_sell_price = dis.ReadInt();
				
				m_t_sell_confirm = dis.ReadInt();
				
				m_t_evolve_level = dis.ReadInt();
				
				m_t_level = dis.ReadInt();
				
				m_t_notice = dis.ReadInt();
				
				// t_describe ends the int run. After it, ints and strings alternate in small
				// groups, so check each read's type against the field it fills.
				t_describe = dis.ReadUTF();
				
				m_t_use_music = dis.ReadInt();
				
				m_t_whethet_batch = dis.ReadInt();
				
				// t_item_limit, then the int t_item_give, then t_item_time and t_item_parameter as
				// strings.
				t_item_limit = dis.ReadUTF();
				
				m_t_item_give = dis.ReadInt();
				
				t_item_time = dis.ReadUTF();
				
				t_item_parameter = dis.ReadUTF();
				
				// Three ints follow: t_item_bound, t_state_limit and t_default.
				m_t_item_bound = dis.ReadInt();
				
				m_t_state_limit = dis.ReadInt();
				
				m_t_default = dis.ReadInt();
				
				// Two strings, then t_append as an int, then six strings from t_item_icon to
				// t_synthesis_order read back to back.
				t_item_icond = dis.ReadUTF();
				
				t_itme_icondtj = dis.ReadUTF();
				
				m_t_append = dis.ReadInt();
				
				t_item_icon = dis.ReadUTF();
				
				t_item_icon_set = dis.ReadUTF();
				
				t_lv_describle = dis.ReadUTF();
				
				t_decomposition_item = dis.ReadUTF();
				
				t_synthesis_item = dis.ReadUTF();
				
				t_synthesis_order = dis.ReadUTF();
				
				// Two ints, t_can_drop and t_goodevil, sit between the synthesis strings and
				// t_gold.
				m_t_can_drop = dis.ReadInt();
				
				m_t_goodevil = dis.ReadInt();
				
				// t_gold is read as a string, not an int, so it holds whatever text the stream
				// contains.
				t_gold = dis.ReadUTF();
				
				m_t_cooldown = dis.ReadInt();
				
				m_t_auction_sell = dis.ReadInt();
				
				// Four strings, t_drop_model through t_item_drop_icon_set, then two ints.
				t_drop_model = dis.ReadUTF();
				
				t_drop_modeltidai = dis.ReadUTF();
				
				t_item_drop_icon = dis.ReadUTF();
				
				t_item_drop_icon_set = dis.ReadUTF();
				
				m_t_item_drop_special_effect = dis.ReadInt();
				
				m_t_warehouse_integral = dis.ReadInt();
				
				t_item_come = dis.ReadUTF();
				
				// Four ints, t_item_show through t_give_gift_script, then two strings.
				m_t_item_show = dis.ReadInt();
				
				m_t_can_show_pop = dis.ReadInt();
				
				m_t_can_show_get = dis.ReadInt();
				
				m_t_give_gift_script = dis.ReadInt();
				
				// t_paimaihang_daleixing and t_subtype are strings, followed by the int
				// t_countdown and two more strings.
				t_paimaihang_daleixing = dis.ReadUTF();
				
				t_subtype = dis.ReadUTF();
				
				m_t_countdown = dis.ReadInt();
				
				t_world_drop = dis.ReadUTF();
				
				t_personal_drop = dis.ReadUTF();
				
				// The record closes with five ints, t_pack_broadcast through t_skinid. After them,
				// the stream has consumed exactly this record's values.
				m_t_pack_broadcast = dis.ReadInt();
				
				m_t_resume_service = dis.ReadInt();
				
				m_t_mark = dis.ReadInt();
				
				m_t_modeltype = dis.ReadInt();
				
				m_t_skinid = dis.ReadInt();
				
			}
		}
	}
}
