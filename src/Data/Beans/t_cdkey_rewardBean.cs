/*
 * Holds one four-field row whose key t_id is a string rather than an int. LoadData reads a string,
 * an int, a string and an int in that order. A null stream leaves every field unset.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_cdkey_rewardBean : BaseBin{
		private string m_t_id;
		private int m_t_uniqueness;
		private string m_t_reward;
		private int m_t_type;
		public t_cdkey_rewardBean(){}
		public string t_id{
			get{ return m_t_id;}	
			set { m_t_id = value;}
		}
		public int t_uniqueness{
			get{ return m_t_uniqueness;}	
			set { m_t_uniqueness = value;}
		}
		public string t_reward{
			get{ return m_t_reward;}	
			set { m_t_reward = value;}
		}
		public int t_type{
			get{ return m_t_type;}	
			set { m_t_type = value;}
		}
		public void LoadData(DataInputStream dis){
			if(dis != null){
				m_t_id=dis.ReadUTF();
				m_t_uniqueness=dis.ReadInt();
				m_t_reward=dis.ReadUTF();
				m_t_type=dis.ReadInt();
			}
		}
	}
}
