/*
 * Holds one row of an int key, an int, a string and two more ints, and fills it from a
 * DataInputStream in exactly that order.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_triplefield_rewardBean : BaseBin
    {
        private int m_t_id;
        public int t_id{
            get { return m_t_id;}
            set { m_t_id = value;}
        }

        private int m_t_point;
        public int t_point
        {
            get { return m_t_point; }
            set { m_t_point = value; }
        }

        public string t_reward{get;set;}

        private int m_t_exp;
        public int t_exp
        {
            get { return m_t_exp; }
            set { m_t_exp = value; }
        }

        private int m_t_box;
        public int t_box
        {
            get { return m_t_box; }
            set { m_t_box = value; }
        }

        public void LoadData(DataInputStream dis)
        {
			if (dis != null) 
			{
			m_t_id = dis.ReadInt();
		m_t_point = dis.ReadInt();
		t_reward = dis.ReadUTF();
		// t_exp and t_box are adjacent ints, so a reorder here would load without error but
		// exchange their values.
		m_t_exp = dis.ReadInt();
		m_t_box = dis.ReadInt();
			}		
		}
	}
}
