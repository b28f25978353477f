/*
 * Holds one row of buff data as 27 properties, 18 int and 9 string, each a plain get and set over
 * a private field. A new instance is empty, with ints at 0 and strings null, until LoadData fills
 * the fields from a DataInputStream. LoadData reads the fields one after another in the order they
 * are declared. Callers build the object with the parameterless constructor and then call
 * LoadData. Any property can be overwritten afterwards, because nothing validates or recomputes
 * the values.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_buffBean : BaseBin{
		private int m_t_buff_id;
		private int m_t_buff_source;
		private int m_t_buff_type;
		private int m_t_combat;
		private int m_t_buff_owner_type;
		private int m_t_effect_mark;
		private int m_t_buff_during;
		private int m_t_buff_gap;
		/// <summary>
		/// This is the first text field, so LoadData reads it with ReadUTF. Changing its type here
		/// means changing the matching read as well, or the stream falls out of step.
		/// </summary>
		private string m_t_buff_value;
		private int m_t_buff_section;
		private string m_t_sum_type;
		private int m_t_change_lv;
		private string m_t_owner_event_clear;
		private int m_t_owner_down_clear;
		private int m_t_owner_time_type;
		private int m_t_owner_hint;
		private int m_t_cast_type;
		private int m_t_buff_pos;
		private int m_t_buff_addEffect;
		private int m_t_ico_yes;
		private string m_t_buff_name;
		private string m_t_ico_tuji;
		private string m_t_ico;
		private int m_t_buff_description;
		private string m_t_buff_description_value;
		private string m_t_UnEffect_Param;
		private string m_t_buff_showup;
		public t_buffBean(){}
		public int t_buff_id{
			get{ return m_t_buff_id;}	
			set { m_t_buff_id = value;}
		}
		public int t_buff_source{
			get{ return m_t_buff_source;}	
			set { m_t_buff_source = value;}
		}
		public int t_buff_type{
			get{ return m_t_buff_type;}	
			set { m_t_buff_type = value;}
		}
		public int t_combat{
			get{ return m_t_combat;}	
			set { m_t_combat = value;}
		}
		public int t_buff_owner_type{
			get{ return m_t_buff_owner_type;}	
			set { m_t_buff_owner_type = value;}
		}
		public int t_effect_mark{
			get{ return m_t_effect_mark;}	
			set { m_t_effect_mark = value;}
		}
		public int t_buff_during{
			get{ return m_t_buff_during;}	
			set { m_t_buff_during = value;}
		}
		public int t_buff_gap{
			get{ return m_t_buff_gap;}	
			set { m_t_buff_gap = value;}
		}
		public string t_buff_value{
			get{ return m_t_buff_value;}	
			set { m_t_buff_value = value;}
		}
		public int t_buff_section{
			get{ return m_t_buff_section;}	
			set { m_t_buff_section = value;}
		}
		public string t_sum_type{
			get{ return m_t_sum_type;}	
			set { m_t_sum_type = value;}
		}
		public int t_change_lv{
			get{ return m_t_change_lv;}	
			set { m_t_change_lv = value;}
		}
		public string t_owner_event_clear{
			get{ return m_t_owner_event_clear;}	
			set { m_t_owner_event_clear = value;}
		}
		public int t_owner_down_clear{
			get{ return m_t_owner_down_clear;}	
			set { m_t_owner_down_clear = value;}
		}
		public int t_owner_time_type{
			get{ return m_t_owner_time_type;}	
			set { m_t_owner_time_type = value;}
		}
		public int t_owner_hint{
			get{ return m_t_owner_hint;}	
			set { m_t_owner_hint = value;}
		}
		public int t_cast_type{
			get{ return m_t_cast_type;}	
			set { m_t_cast_type = value;}
		}
		public int t_buff_pos{
			get{ return m_t_buff_pos;}	
			set { m_t_buff_pos = value;}
		}
		public int t_buff_addEffect{
			get{ return m_t_buff_addEffect;}	
			set { m_t_buff_addEffect = value;}
		}
		public int t_ico_yes{
			get{ return m_t_ico_yes;}	
			set { m_t_ico_yes = value;}
		}
		public string t_buff_name{
			get{ return m_t_buff_name;}	
			set { m_t_buff_name = value;}
		}
		public string t_ico_tuji{
			get{ return m_t_ico_tuji;}	
			set { m_t_ico_tuji = value;}
		}
		public string t_ico{
			get{ return m_t_ico;}	
			set { m_t_ico = value;}
		}
		public int t_buff_description{
			get{ return m_t_buff_description;}	
			set { m_t_buff_description = value;}
		}
		public string t_buff_description_value{
			get{ return m_t_buff_description_value;}	
			set { m_t_buff_description_value = value;}
		}
		public string t_UnEffect_Param{
			get{ return m_t_UnEffect_Param;}	
			set { m_t_UnEffect_Param = value;}
		}
		public string t_buff_showup{
			get{ return m_t_buff_showup;}	
			set { m_t_buff_showup = value;}
		}
		/// <summary>
		/// Fills all 27 fields from dis, in declaration order. Each ReadInt or ReadUTF starts where
		/// the previous read stopped, so inserting, removing or swapping a line shifts every later
		/// value onto the wrong field. If dis is null, nothing is read and the object keeps its
		/// current values; on a fresh object, t_buff_id stays 0 and t_buff_name stays null.
		/// </summary>
		public void LoadData(DataInputStream dis){
			// The null check only skips loading. It neither reports the problem nor resets fields
			// that an earlier call already filled.
			if(dis != null){
				m_t_buff_id=dis.ReadInt();
				m_t_buff_source=dis.ReadInt();
				m_t_buff_type=dis.ReadInt();
				m_t_combat=dis.ReadInt();
				m_t_buff_owner_type=dis.ReadInt();
				m_t_effect_mark=dis.ReadInt();
				m_t_buff_during=dis.ReadInt();
				m_t_buff_gap=dis.ReadInt();
				// The eight int reads above must come first so that this string read starts at the
				// right place in the stream.
				m_t_buff_value=dis.ReadUTF();
				m_t_buff_section=dis.ReadInt();
				m_t_sum_type=dis.ReadUTF();
				m_t_change_lv=dis.ReadInt();
				m_t_owner_event_clear=dis.ReadUTF();
				m_t_owner_down_clear=dis.ReadInt();
				m_t_owner_time_type=dis.ReadInt();
				m_t_owner_hint=dis.ReadInt();
				m_t_cast_type=dis.ReadInt();
				m_t_buff_pos=dis.ReadInt();
				m_t_buff_addEffect=dis.ReadInt();
				m_t_ico_yes=dis.ReadInt();
				// Three strings are read back to back here (t_buff_name, t_ico_tuji, t_ico),
				// between two runs of ints, in the same order as the fields.
				m_t_buff_name=dis.ReadUTF();
				m_t_ico_tuji=dis.ReadUTF();
				m_t_ico=dis.ReadUTF();
				m_t_buff_description=dis.ReadInt();
				m_t_buff_description_value=dis.ReadUTF();
				m_t_UnEffect_Param=dis.ReadUTF();
				m_t_buff_showup=dis.ReadUTF();
			}
		}
	}
}
