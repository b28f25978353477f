/*
 * Holds one row with an int key, two strings, an int, a string and an int, and fills it from a
 * DataInputStream in that order.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_weddingBean : BaseBin
    {
        private int m_t_id;
        public int t_id{
            get { return m_t_id;}
            set { m_t_id = value;}
        }

        public string t_wedding_itemReward{get;set;}

        public string t_wedding_cost{get;set;}

        private int m_t_wedding_titleReward;
        public int t_wedding_titleReward
        {
            get { return m_t_wedding_titleReward; }
            set { m_t_wedding_titleReward = value; }
        }

        public string t_wedding_nickname{get;set;}

        private int m_t_wedding_time;
        public int t_wedding_time
        {
            get { return m_t_wedding_time; }
            set { m_t_wedding_time = value; }
        }

        /// <summary>
        /// The reads alternate between types more than in most of the rows, so a single misplaced
        /// call is likely to desynchronise the stream rather than swap two values.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
			if (dis != null) 
			{
			m_t_id = dis.ReadInt();
		t_wedding_itemReward = dis.ReadUTF();
		t_wedding_cost = dis.ReadUTF();
		m_t_wedding_titleReward = dis.ReadInt();
		t_wedding_nickname = dis.ReadUTF();
		m_t_wedding_time = dis.ReadInt();
			}		
		}
	}
}
