/*
 * Holds one row of ints and strings and fills it from a DataInputStream. The three leading ints
 * are followed by four strings, an int and a final string, all read in declaration order.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_valkyrie_levelBean : BaseBin
    {
        private int m_t_level;
        public int t_level
        {
            get { return m_t_level; }
            set { m_t_level = value; }
        }

        private int m_t_skin_ID;
        public int t_skin_ID
        {
            get { return m_t_skin_ID; }
            set { m_t_skin_ID = value; }
        }

        private int m_t_level_experience;
        public int t_level_experience
        {
            get { return m_t_level_experience; }
            set { m_t_level_experience = value; }
        }

        public string t_provide_property{get;set;}

        public string t_valkyrie_property{get;set;}

        public string t_skill{get;set;}

        public string t_tool{get;set;}

        /// <summary>
        /// Stored as read. LoadData does not check that this id refers to another loaded row, or
        /// that the chain of ids ends.
        /// </summary>
        private int m_t_nextLevel_id;
        public int t_nextLevel_id
        {
            get { return m_t_nextLevel_id; }
            set { m_t_nextLevel_id = value; }
        }

        public string t_stage_LED{get;set;}

        public void LoadData(DataInputStream dis)
        {
			if (dis != null) 
			{
			// t_level, t_skin_ID and t_level_experience are three adjacent ints, so a misordering
			// among them would not cause a read failure.
			m_t_level = dis.ReadInt();
		m_t_skin_ID = dis.ReadInt();
		m_t_level_experience = dis.ReadInt();
		t_provide_property = dis.ReadUTF();
		t_valkyrie_property = dis.ReadUTF();
		t_skill = dis.ReadUTF();
		t_tool = dis.ReadUTF();
		m_t_nextLevel_id = dis.ReadInt();
		t_stage_LED = dis.ReadUTF();
			}		
		}
	}
}
