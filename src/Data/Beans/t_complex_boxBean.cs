/*
 * Holds one box row of eight fields, four int and four string. LoadData reads them in declaration
 * order, int then string then two ints then three strings then an int, and does nothing on a null
 * stream.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_complex_boxBean : BaseBin{
		private int m_t_id;
		private string m_t_content;
		private int m_t_num;
		private int m_t_receive_num;
		private string m_t_cost;
		private string m_t_describe;
		private string m_t_cost_describe;
		private int m_t_lack_item;
		public t_complex_boxBean(){}
		public int t_id{
			get{ return m_t_id;}	
			set { m_t_id = value;}
		}
		public string t_content{
			get{ return m_t_content;}	
			set { m_t_content = value;}
		}
		public int t_num{
			get{ return m_t_num;}	
			set { m_t_num = value;}
		}
		public int t_receive_num{
			get{ return m_t_receive_num;}	
			set { m_t_receive_num = value;}
		}
		public string t_cost{
			get{ return m_t_cost;}	
			set { m_t_cost = value;}
		}
		public string t_describe{
			get{ return m_t_describe;}	
			set { m_t_describe = value;}
		}
		public string t_cost_describe{
			get{ return m_t_cost_describe;}	
			set { m_t_cost_describe = value;}
		}
		public int t_lack_item{
			get{ return m_t_lack_item;}	
			set { m_t_lack_item = value;}
		}
		/// <summary>
		/// Each read continues from the previous one, so t_lack_item comes last and is only correct
		/// if all seven reads before it consumed the right types.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(dis != null){
				m_t_id=dis.ReadInt();
				m_t_content=dis.ReadUTF();
				m_t_num=dis.ReadInt();
				m_t_receive_num=dis.ReadInt();
				m_t_cost=dis.ReadUTF();
				m_t_describe=dis.ReadUTF();
				m_t_cost_describe=dis.ReadUTF();
				m_t_lack_item=dis.ReadInt();
			}
		}
	}
}
