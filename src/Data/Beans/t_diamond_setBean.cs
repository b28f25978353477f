/*
 * Holds an int id, two string auto-properties and an int condition. LoadData reads int, string,
 * string, int in declaration order, and a null stream leaves every value unset.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_diamond_setBean : BaseBin{
		private int m_t_id;
		private int m_t_condition;
		public t_diamond_setBean(){}
		public int t_id{
			get{ return m_t_id;}	
			set { m_t_id = value;}
		}
		public string t_name{
			get;
			set;
		}
		public string t_property{
			get;
			set;
		}
		public int t_condition{
			get{ return m_t_condition;}	
			set { m_t_condition = value;}
		}
		public void LoadData(DataInputStream dis){
			if(dis != null){
				m_t_id=dis.ReadInt();
				t_name=dis.ReadUTF();
				t_property=dis.ReadUTF();
				m_t_condition=dis.ReadInt();
			}
		}
	}
}
