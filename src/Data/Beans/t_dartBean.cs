/*
 * Holds one row of 14 fields, 6 int and 8 string, through plain get and set properties. LoadData
 * reads every field from a DataInputStream in declaration order, ints with ReadInt and strings
 * with ReadUTF. Before loading, or with a null stream, the ints are 0 and the strings null.
 * Nothing checks the values after they are read.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_dartBean : BaseBin{
		private int m_t_id;
		private int m_t_npc;
		private string m_t_dart_name;
		private int m_t_difficulty;
		/// <summary>
		/// The five text fields from here on (t_model through t_mount_girlgd) are read back to
		/// back. Their order in LoadData must stay the same as here.
		/// </summary>
		private string m_t_model;
		private string m_t_model_temp;
		private string m_t_mount_girl;
		private string m_t_mount_girltidai;
		private string m_t_mount_girlgd;
		private string m_t_consume;
		private int m_t_deliver_npc_id;
		private int m_t_deliver;
		private string m_t_reward;
		private int m_t_exp_rate;
		public t_dartBean(){}
		public int t_id{
			get{ return m_t_id;}	
			set { m_t_id = value;}
		}
		public int t_npc{
			get{ return m_t_npc;}	
			set { m_t_npc = value;}
		}
		public string t_dart_name{
			get{ return m_t_dart_name;}	
			set { m_t_dart_name = value;}
		}
		public int t_difficulty{
			get{ return m_t_difficulty;}	
			set { m_t_difficulty = value;}
		}
		public string t_model{
			get{ return m_t_model;}	
			set { m_t_model = value;}
		}
		public string t_model_temp{
			get{ return m_t_model_temp;}	
			set { m_t_model_temp = value;}
		}
		public string t_mount_girl{
			get{ return m_t_mount_girl;}	
			set { m_t_mount_girl = value;}
		}
		public string t_mount_girltidai{
			get{ return m_t_mount_girltidai;}	
			set { m_t_mount_girltidai = value;}
		}
		public string t_mount_girlgd{
			get{ return m_t_mount_girlgd;}	
			set { m_t_mount_girlgd = value;}
		}
		public string t_consume{
			get{ return m_t_consume;}	
			set { m_t_consume = value;}
		}
		public int t_deliver_npc_id{
			get{ return m_t_deliver_npc_id;}	
			set { m_t_deliver_npc_id = value;}
		}
		public int t_deliver{
			get{ return m_t_deliver;}	
			set { m_t_deliver = value;}
		}
		public string t_reward{
			get{ return m_t_reward;}	
			set { m_t_reward = value;}
		}
		public int t_exp_rate{
			get{ return m_t_exp_rate;}	
			set { m_t_exp_rate = value;}
		}
		/// <summary>
		/// Reads int, int, string, int, six strings, int, int, string, int. Because each read
		/// continues where the previous one stopped, t_exp_rate is correct only if everything
		/// before it lined up.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(dis != null){
				m_t_id=dis.ReadInt();
				m_t_npc=dis.ReadInt();
				m_t_dart_name=dis.ReadUTF();
				m_t_difficulty=dis.ReadInt();
				m_t_model=dis.ReadUTF();
				m_t_model_temp=dis.ReadUTF();
				m_t_mount_girl=dis.ReadUTF();
				m_t_mount_girltidai=dis.ReadUTF();
				m_t_mount_girlgd=dis.ReadUTF();
				m_t_consume=dis.ReadUTF();
				m_t_deliver_npc_id=dis.ReadInt();
				m_t_deliver=dis.ReadInt();
				m_t_reward=dis.ReadUTF();
				m_t_exp_rate=dis.ReadInt();
			}
		}
	}
}
