/*
 * Holds three int fields and one string auto-property. LoadData reads three ints and then a string
 * in declaration order, and a null stream leaves them at 0 and null.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_diamondBean : BaseBin{
		private int m_t_id;
		private int m_t_diamond_lv;
		private int m_t_diamond_type;
		public t_diamondBean(){}
		public int t_id{
			get{ return m_t_id;}	
			set { m_t_id = value;}
		}
		public int t_diamond_lv{
			get{ return m_t_diamond_lv;}	
			set { m_t_diamond_lv = value;}
		}
		public int t_diamond_type{
			get{ return m_t_diamond_type;}	
			set { m_t_diamond_type = value;}
		}
		public string t_diamond_property{
			get;
			set;
		}
		public void LoadData(DataInputStream dis){
			if(dis != null){
				m_t_id=dis.ReadInt();
				m_t_diamond_lv=dis.ReadInt();
				m_t_diamond_type=dis.ReadInt();
				t_diamond_property=dis.ReadUTF();
			}
		}
	}
}
