/*
 * Holds one collection row of 16 fields, 12 int and 4 string, through plain get and set
 * properties. LoadData fills every field from a DataInputStream in declaration order, each read
 * continuing where the last ended. Before loading, or after a call with a null stream, the ints
 * are 0 and the strings null. The properties carry the loaded values unchanged and apply no ranges
 * or checks.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_collectionBean : BaseBin{
		private int m_t_id;
		private string m_t_name;
		/// <summary>
		/// t_item_id is held as a string, not an int, and is read with ReadUTF. Callers expecting
		/// an id number must convert it themselves.
		/// </summary>
		private string m_t_item_id;
		private int m_t_power_time;
		private int m_t_range;
		private int m_t_personal_times;
		private int m_t_collection_times;
		private string m_t_mode_name;
		private string m_t_mode_nametidai;
		private int m_t_scale;
		private int m_t_mode_time;
		private int m_t_attack;
		private int m_t_collect_title;
		private int m_t_effect;
		private int m_t_choose;
		private int m_t_multiCollect;
		public t_collectionBean(){}
		public int t_id{
			get{ return m_t_id;}	
			set { m_t_id = value;}
		}
		public string t_name{
			get{ return m_t_name;}	
			set { m_t_name = value;}
		}
		public string t_item_id{
			get{ return m_t_item_id;}	
			set { m_t_item_id = value;}
		}
		public int t_power_time{
			get{ return m_t_power_time;}	
			set { m_t_power_time = value;}
		}
		public int t_range{
			get{ return m_t_range;}	
			set { m_t_range = value;}
		}
		public int t_personal_times{
			get{ return m_t_personal_times;}	
			set { m_t_personal_times = value;}
		}
		public int t_collection_times{
			get{ return m_t_collection_times;}	
			set { m_t_collection_times = value;}
		}
		public string t_mode_name{
			get{ return m_t_mode_name;}	
			set { m_t_mode_name = value;}
		}
		public string t_mode_nametidai{
			get{ return m_t_mode_nametidai;}	
			set { m_t_mode_nametidai = value;}
		}
		public int t_scale{
			get{ return m_t_scale;}	
			set { m_t_scale = value;}
		}
		public int t_mode_time{
			get{ return m_t_mode_time;}	
			set { m_t_mode_time = value;}
		}
		public int t_attack{
			get{ return m_t_attack;}	
			set { m_t_attack = value;}
		}
		public int t_collect_title{
			get{ return m_t_collect_title;}	
			set { m_t_collect_title = value;}
		}
		public int t_effect{
			get{ return m_t_effect;}	
			set { m_t_effect = value;}
		}
		public int t_choose{
			get{ return m_t_choose;}	
			set { m_t_choose = value;}
		}
		public int t_multiCollect{
			get{ return m_t_multiCollect;}	
			set { m_t_multiCollect = value;}
		}
		/// <summary>
		/// Reads int, string, string, four ints, two strings, then seven ints. This order must
		/// match the stream record exactly, since one extra or missing read shifts every later
		/// field.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(dis != null){
				m_t_id=dis.ReadInt();
				m_t_name=dis.ReadUTF();
				m_t_item_id=dis.ReadUTF();
				m_t_power_time=dis.ReadInt();
				m_t_range=dis.ReadInt();
				m_t_personal_times=dis.ReadInt();
				m_t_collection_times=dis.ReadInt();
				m_t_mode_name=dis.ReadUTF();
				m_t_mode_nametidai=dis.ReadUTF();
				m_t_scale=dis.ReadInt();
				m_t_mode_time=dis.ReadInt();
				m_t_attack=dis.ReadInt();
				m_t_collect_title=dis.ReadInt();
				m_t_effect=dis.ReadInt();
				m_t_choose=dis.ReadInt();
				m_t_multiCollect=dis.ReadInt();
			}
		}
	}
}
