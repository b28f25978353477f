/*
 * Holds one chest row of five fields. LoadData reads int, string, string, int, int in declaration
 * order and skips reading on a null stream.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_chestBean : BaseBin{
		private int m_t_id;
		/// <summary>
		/// t_free and t_cost are text, while t_money further down is an int. Each field's type
		/// decides whether LoadData uses ReadUTF or ReadInt.
		/// </summary>
		private string m_t_free;
		private string m_t_cost;
		private int m_t_money;
		private int m_t_follow_get;
		public t_chestBean(){}
		public int t_id{
			get{ return m_t_id;}	
			set { m_t_id = value;}
		}
		public string t_free{
			get{ return m_t_free;}	
			set { m_t_free = value;}
		}
		public string t_cost{
			get{ return m_t_cost;}	
			set { m_t_cost = value;}
		}
		public int t_money{
			get{ return m_t_money;}	
			set { m_t_money = value;}
		}
		public int t_follow_get{
			get{ return m_t_follow_get;}	
			set { m_t_follow_get = value;}
		}
		public void LoadData(DataInputStream dis){
			if(dis != null){
				m_t_id=dis.ReadInt();
				m_t_free=dis.ReadUTF();
				m_t_cost=dis.ReadUTF();
				m_t_money=dis.ReadInt();
				m_t_follow_get=dis.ReadInt();
			}
		}
	}
}
