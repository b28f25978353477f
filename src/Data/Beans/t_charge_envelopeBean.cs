/*
 * Holds one six-field row with int and string properties. LoadData reads int, string, then four
 * ints, in declaration order, and does nothing when the stream is null.
 */
using Data.Containers;
namespace Data.Beans{
	public class t_charge_envelopeBean : BaseBin{
		private int m_t_id;
		/// <summary>
		/// Unlike the other fields, t_money is text and is read with ReadUTF, so any numeric use
		/// needs parsing by the caller.
		/// </summary>
		private string m_t_money;
		private int m_t_limits;
		private int m_t_sys_announce;
		private int m_t_num;
		private int m_t_switch;
		public t_charge_envelopeBean(){}
		public int t_id{
			get{ return m_t_id;}	
			set { m_t_id = value;}
		}
		public string t_money{
			get{ return m_t_money;}	
			set { m_t_money = value;}
		}
		public int t_limits{
			get{ return m_t_limits;}	
			set { m_t_limits = value;}
		}
		public int t_sys_announce{
			get{ return m_t_sys_announce;}	
			set { m_t_sys_announce = value;}
		}
		public int t_num{
			get{ return m_t_num;}	
			set { m_t_num = value;}
		}
		public int t_switch{
			get{ return m_t_switch;}	
			set { m_t_switch = value;}
		}
		public void LoadData(DataInputStream dis){
			if(dis != null){
				m_t_id=dis.ReadInt();
				m_t_money=dis.ReadUTF();
				m_t_limits=dis.ReadInt();
				m_t_sys_announce=dis.ReadInt();
				m_t_num=dis.ReadInt();
				m_t_switch=dis.ReadInt();
			}
		}
	}
}
