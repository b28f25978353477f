/*
 * Holds a row of two ints, a string and then an int, and LoadData fills them from a
 * DataInputStream in that order.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_topathletics_timesBean : BaseBin
    {
        private int m_t_id;
        public int t_id{
            get { return m_t_id;}
            set { m_t_id = value;}
        }

        private int m_t_times;
        public int t_times
        {
            get { return m_t_times; }
            set { m_t_times = value; }
        }

        public string t_level_reward{get;set;}

        private int m_t_runecase;
        public int t_runecase
        {
            get { return m_t_runecase; }
            set { m_t_runecase = value; }
        }

        public void LoadData(DataInputStream dis)
        {
			// With a null stream nothing is read, so the ints stay 0 and the string stays null on
			// a new instance.
			if (dis != null) 
			{
			m_t_id = dis.ReadInt();
		m_t_times = dis.ReadInt();
		t_level_reward = dis.ReadUTF();
		m_t_runecase = dis.ReadInt();
			}		
		}
	}
}
