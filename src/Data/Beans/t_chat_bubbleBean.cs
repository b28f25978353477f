/*
 * Holds a row of one int id and two strings, which LoadData reads in declaration order. A null
 * stream leaves them at 0 and null.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_chat_bubbleBean : BaseBin{
		private int m_t_id;
		private string m_t_bubble_tuji;
		private string m_t_bubble_name;
		public t_chat_bubbleBean(){}
		public int t_id{
			get{ return m_t_id;}	
			set { m_t_id = value;}
		}
		public string t_bubble_tuji{
			get{ return m_t_bubble_tuji;}	
			set { m_t_bubble_tuji = value;}
		}
		public string t_bubble_name{
			get{ return m_t_bubble_name;}	
			set { m_t_bubble_name = value;}
		}
		public void LoadData(DataInputStream dis){
			if(dis != null){
				m_t_id=dis.ReadInt();
				m_t_bubble_tuji=dis.ReadUTF();
				m_t_bubble_name=dis.ReadUTF();
			}
		}
	}
}
