/*
 * Holds one row of ints and strings and fills it from a DataInputStream. LoadData reads them in
 * the order the members are declared, and that order must match the stream.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_transfor_gateBean : BaseBin
    {
        private int m_t_id;
        public int t_id{
            get { return m_t_id;}
            set { m_t_id = value;}
        }

        private int m_t_spawer_id;
        public int t_spawer_id
        {
            get { return m_t_spawer_id; }
            set { m_t_spawer_id = value; }
        }

        public string t_spawer_name{get;set;}

        public string t_position_floor{get;set;}

        private int m_t_map_id;
        public int t_map_id
        {
            get { return m_t_map_id; }
            set { m_t_map_id = value; }
        }

        /// <summary>
        /// Stored exactly as read. LoadData does not check that this value matches any other loaded
        /// row.
        /// </summary>
        private int m_t_next;
        public int t_next
        {
            get { return m_t_next; }
            set { m_t_next = value; }
        }

        public string t_model{get;set;}

        public string t_model_tidai{get;set;}

        /// <summary>
        /// t_spawer_name and t_position_floor are two adjacent strings, and t_map_id and t_next are
        /// two adjacent ints. A reordering within either pair would load without any read failing.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
			if (dis != null) 
			{
			m_t_id = dis.ReadInt();
		m_t_spawer_id = dis.ReadInt();
		t_spawer_name = dis.ReadUTF();
		t_position_floor = dis.ReadUTF();
		m_t_map_id = dis.ReadInt();
		m_t_next = dis.ReadInt();
		t_model = dis.ReadUTF();
		t_model_tidai = dis.ReadUTF();
			}		
		}
	}
}
