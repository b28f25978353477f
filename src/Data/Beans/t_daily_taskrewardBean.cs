/*
 * Holds an int id, a string and an int, which LoadData reads in that order. They stay 0 and null
 * when the stream is null.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_daily_taskrewardBean : BaseBin{
		private int m_t_id;
		private string m_t_item;
		private int m_t_choose_leverage;
		public t_daily_taskrewardBean(){}
		public int t_id{
			get{ return m_t_id;}	
			set { m_t_id = value;}
		}
		public string t_item{
			get{ return m_t_item;}	
			set { m_t_item = value;}
		}
		public int t_choose_leverage{
			get{ return m_t_choose_leverage;}	
			set { m_t_choose_leverage = value;}
		}
		public void LoadData(DataInputStream dis){
			if(dis != null){
				m_t_id=dis.ReadInt();
				m_t_item=dis.ReadUTF();
				m_t_choose_leverage=dis.ReadInt();
			}
		}
	}
}
