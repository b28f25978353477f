/*
 * Mixes an int id kept in a private field with three string auto-properties. LoadData reads them
 * in declaration order and does nothing on a null stream.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_days_giftpackBean : BaseBin{
		private int m_t_id;
		public t_days_giftpackBean(){}
		public int t_id{
			get{ return m_t_id;}	
			set { m_t_id = value;}
		}
		public string t_content{
			get;
			set;
		}
		public string t_discribe{
			get;
			set;
		}
		public string t_cost{
			get;
			set;
		}
		public void LoadData(DataInputStream dis){
			if(dis != null){
				// The id is written straight into its field, while the strings below go through
				// their auto-property setters. The values land the same way in both cases.
				m_t_id=dis.ReadInt();
				t_content=dis.ReadUTF();
				t_discribe=dis.ReadUTF();
				t_cost=dis.ReadUTF();
			}
		}
	}
}
