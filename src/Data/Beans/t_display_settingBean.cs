/*
 * Holds one display setting row of 16 int fields through plain get and set properties. LoadData
 * reads all of them from a DataInputStream in declaration order, each with ReadInt. Since every
 * field is an int, a fresh object or one given a null stream reads 0 everywhere. Nothing here
 * clamps the counts or level values, so they are exactly what the stream held.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_display_settingBean : BaseBin{
		private int m_t_id;
		private int m_t_player_num;
		private int m_t_show_player_wing;
		private int m_t_show_player_pet;
		private int m_t_show_player_effect;
		private int m_t_show_player_title;
		private int m_t_show_player_mount_effect;
		private int m_t_show_player_wing_eft;
		private int m_t_show_goods_name;
		private int m_t_monster_name;
		/// <summary>
		/// This count and the next are separate ints read one after the other. Swapping them in
		/// LoadData would silently exchange their values, because both have the same type.
		/// </summary>
		private int m_t_skill_effect_number;
		private int m_t_super_skill_effect_number;
		private int m_t_show_player_dart;
		private int m_t_max_hit_eft_num;
		private int m_t_wing_eft_min_lvl;
		private int m_t_mount_eft_min_lvl;
		public t_display_settingBean(){}
		public int t_id{
			get{ return m_t_id;}	
			set { m_t_id = value;}
		}
		public int t_player_num{
			get{ return m_t_player_num;}	
			set { m_t_player_num = value;}
		}
		public int t_show_player_wing{
			get{ return m_t_show_player_wing;}	
			set { m_t_show_player_wing = value;}
		}
		public int t_show_player_pet{
			get{ return m_t_show_player_pet;}	
			set { m_t_show_player_pet = value;}
		}
		public int t_show_player_effect{
			get{ return m_t_show_player_effect;}	
			set { m_t_show_player_effect = value;}
		}
		public int t_show_player_title{
			get{ return m_t_show_player_title;}	
			set { m_t_show_player_title = value;}
		}
		public int t_show_player_mount_effect{
			get{ return m_t_show_player_mount_effect;}	
			set { m_t_show_player_mount_effect = value;}
		}
		public int t_show_player_wing_eft{
			get{ return m_t_show_player_wing_eft;}	
			set { m_t_show_player_wing_eft = value;}
		}
		public int t_show_goods_name{
			get{ return m_t_show_goods_name;}	
			set { m_t_show_goods_name = value;}
		}
		public int t_monster_name{
			get{ return m_t_monster_name;}	
			set { m_t_monster_name = value;}
		}
		public int t_skill_effect_number{
			get{ return m_t_skill_effect_number;}	
			set { m_t_skill_effect_number = value;}
		}
		public int t_super_skill_effect_number{
			get{ return m_t_super_skill_effect_number;}	
			set { m_t_super_skill_effect_number = value;}
		}
		public int t_show_player_dart{
			get{ return m_t_show_player_dart;}	
			set { m_t_show_player_dart = value;}
		}
		public int t_max_hit_eft_num{
			get{ return m_t_max_hit_eft_num;}	
			set { m_t_max_hit_eft_num = value;}
		}
		public int t_wing_eft_min_lvl{
			get{ return m_t_wing_eft_min_lvl;}	
			set { m_t_wing_eft_min_lvl = value;}
		}
		public int t_mount_eft_min_lvl{
			get{ return m_t_mount_eft_min_lvl;}	
			set { m_t_mount_eft_min_lvl = value;}
		}
		/// <summary>
		/// Every read is a ReadInt, so a misordered line does not break the stream's alignment but
		/// puts a value on the wrong setting. The sixteen reads must stay in step with the stream's
		/// field order.
		/// </summary>
		public void LoadData(DataInputStream dis){
			// A null stream is ignored, leaving all sixteen values as they were.
			if(dis != null){
				m_t_id=dis.ReadInt();
				m_t_player_num=dis.ReadInt();
				m_t_show_player_wing=dis.ReadInt();
				m_t_show_player_pet=dis.ReadInt();
				m_t_show_player_effect=dis.ReadInt();
				m_t_show_player_title=dis.ReadInt();
				m_t_show_player_mount_effect=dis.ReadInt();
				m_t_show_player_wing_eft=dis.ReadInt();
				m_t_show_goods_name=dis.ReadInt();
				m_t_monster_name=dis.ReadInt();
				m_t_skill_effect_number=dis.ReadInt();
				m_t_super_skill_effect_number=dis.ReadInt();
				m_t_show_player_dart=dis.ReadInt();
				m_t_max_hit_eft_num=dis.ReadInt();
				m_t_wing_eft_min_lvl=dis.ReadInt();
				m_t_mount_eft_min_lvl=dis.ReadInt();
			}
		}
	}
}
