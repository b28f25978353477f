/*
 * Holds one row of configuration values and fills it from a DataInputStream in LoadData. The key
 * int comes first, followed by a string and then alternating groups of ints and strings. The read
 * order in LoadData is the only description of the layout, so it must track the stream exactly.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_trialBean : BaseBin
    {
        private int m_t_id;
        public int t_id{
            get { return m_t_id;}
            set { m_t_id = value;}
        }

        public string t_name{get;set;}

        private int m_t_target;
        public int t_target
        {
            get { return m_t_target; }
            set { m_t_target = value; }
        }

        private int m_t_level_limit;
        public int t_level_limit
        {
            get { return m_t_level_limit; }
            set { m_t_level_limit = value; }
        }

        /// <summary>
        /// Unlike t_level_limit, this column is stored as a string, so it is not compared or
        /// converted here.
        /// </summary>
        public string t_recommend_level{get;set;}

        public string t_reward{get;set;}

        private int m_t_exp_buff;
        public int t_exp_buff
        {
            get { return m_t_exp_buff; }
            set { m_t_exp_buff = value; }
        }

        private int m_t_dungeon_id;
        public int t_dungeon_id
        {
            get { return m_t_dungeon_id; }
            set { m_t_dungeon_id = value; }
        }

        private int m_t_map_id;
        public int t_map_id
        {
            get { return m_t_map_id; }
            set { m_t_map_id = value; }
        }

        private int m_t_recommend;
        public int t_recommend
        {
            get { return m_t_recommend; }
            set { m_t_recommend = value; }
        }

        /// <summary>
        /// A null stream leaves the instance unchanged, with 0 ints and null strings if it is new.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
			if (dis != null) 
			{
			m_t_id = dis.ReadInt();
		t_name = dis.ReadUTF();
		m_t_target = dis.ReadInt();
		m_t_level_limit = dis.ReadInt();
		t_recommend_level = dis.ReadUTF();
		t_reward = dis.ReadUTF();
		// Four ints are read in a row here: t_exp_buff, t_dungeon_id, t_map_id and t_recommend. A
		// misordering among them would go unnoticed at load time.
		m_t_exp_buff = dis.ReadInt();
		m_t_dungeon_id = dis.ReadInt();
		m_t_map_id = dis.ReadInt();
		m_t_recommend = dis.ReadInt();
			}		
		}
	}
}
