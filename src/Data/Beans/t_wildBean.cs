/*
 * Holds an int key, a string and an int, and LoadData reads them from a DataInputStream in that
 * order.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_wildBean : BaseBin
    {
        private int m_t_wild_id;
        public int t_wild_id{
            get { return m_t_wild_id;}
            set { m_t_wild_id = value;}
        }

        public string t_wild_item{get;set;}

        private int m_t_enter_gold;
        public int t_enter_gold
        {
            get { return m_t_enter_gold; }
            set { m_t_enter_gold = value; }
        }

        /// <summary>
        /// A null stream skips every read, so a new instance keeps 0, null and 0.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
			if (dis != null) 
			{
			m_t_wild_id = dis.ReadInt();
		t_wild_item = dis.ReadUTF();
		m_t_enter_gold = dis.ReadInt();
			}		
		}
	}
}
