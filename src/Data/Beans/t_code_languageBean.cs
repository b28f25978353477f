/*
 * Pairs an int code id with a string content. LoadData reads both in that order, and a null stream
 * leaves them at 0 and null.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_code_languageBean : BaseBin{
		private int m_t_code_id;
		private string m_t_code_content;
		public t_code_languageBean(){}
		public int t_code_id{
			get{ return m_t_code_id;}	
			set { m_t_code_id = value;}
		}
		public string t_code_content{
			get{ return m_t_code_content;}	
			set { m_t_code_content = value;}
		}
		public void LoadData(DataInputStream dis){
			if(dis != null){
				m_t_code_id=dis.ReadInt();
				m_t_code_content=dis.ReadUTF();
			}
		}
	}
}
