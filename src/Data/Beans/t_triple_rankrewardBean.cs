/*
 * Holds one row of ints and strings and fills it from a DataInputStream in LoadData, in
 * declaration order.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_triple_rankrewardBean : BaseBin
    {
        private int m_t_id;
        public int t_id{
            get { return m_t_id;}
            set { m_t_id = value;}
        }

        private int m_t_rankup;
        public int t_rankup
        {
            get { return m_t_rankup; }
            set { m_t_rankup = value; }
        }

        private int m_t_rankdown;
        public int t_rankdown
        {
            get { return m_t_rankdown; }
            set { m_t_rankdown = value; }
        }

        public string t_battle_reward{get;set;}

        private int m_t_exp;
        public int t_exp
        {
            get { return m_t_exp; }
            set { m_t_exp = value; }
        }

        public string t_level_atlas{get;set;}

        public string t_level{get;set;}

        public void LoadData(DataInputStream dis)
        {
			if (dis != null) 
			{
			m_t_id = dis.ReadInt();
		// t_rankup and t_rankdown are read as adjacent ints. Nothing here checks that they form an
		// ordered range, and swapping the two calls would silently invert them.
		m_t_rankup = dis.ReadInt();
		m_t_rankdown = dis.ReadInt();
		t_battle_reward = dis.ReadUTF();
		m_t_exp = dis.ReadInt();
		// The row ends with two strings that are stored unparsed.
		t_level_atlas = dis.ReadUTF();
		t_level = dis.ReadUTF();
			}		
		}
	}
}
