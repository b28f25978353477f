/*
 * Holds an int key, a string and an int, read from a DataInputStream in that order. It has the
 * same shape and key name as t_wildBean.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_wild_spawerBean : BaseBin
    {
        private int m_t_wild_id;
        public int t_wild_id{
            get { return m_t_wild_id;}
            set { m_t_wild_id = value;}
        }

        public string t_wild_spawer{get;set;}

        private int m_t_angery_value;
        public int t_angery_value
        {
            get { return m_t_angery_value; }
            set { m_t_angery_value = value; }
        }

        /// <summary>
        /// The reads run int, string, int, which must match the stream's layout for this row.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
			if (dis != null) 
			{
			m_t_wild_id = dis.ReadInt();
		t_wild_spawer = dis.ReadUTF();
		m_t_angery_value = dis.ReadInt();
			}		
		}
	}
}
