/*
 * Holds one level row of four integers and four strings, filled by LoadData from a stream;
 * t_nextLevel_id is stored as a plain integer, and nothing here resolves it.
 */
namespace Data.Beans
{
	public class t_talisman_levelBean : Data.Containers.BaseBin
	{
		private int m_t_level;
		private int m_t_skin_ID;
		private int m_t_level_experience;
		private int m_t_nextLevel_id;
        public int t_level
        {
            set{m_t_level = value; }
		    get{return m_t_level;}
        }
        public int t_skin_ID
        {
            set{m_t_skin_ID = value; }
		    get{return m_t_skin_ID;}
        }
        public int t_level_experience
        {
            set{m_t_level_experience = value; }
		    get{return m_t_level_experience;}
        }
        public string t_provide_property
        {
            get;set;
        }
        public string t_skill
        {
            get;set;
        }
        public string t_tool
        {
            get;set;
        }
        public int t_nextLevel_id
        {
            set{m_t_nextLevel_id = value; }
		    get{return m_t_nextLevel_id;}
        }
        public string t_stage_LED
        {
            get;set;
        }


        /// <summary>
        /// Reads three integers, three strings, one integer and one string, in that order. The lone
        /// later integer sits between strings, so its ReadInt must stay between the t_tool and
        /// t_stage_LED reads.
        /// </summary>
        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_level = dis.ReadInt();
		 	m_t_skin_ID = dis.ReadInt();
		 	m_t_level_experience = dis.ReadInt();
		 	t_provide_property = dis.ReadUTF();
		 	t_skill = dis.ReadUTF();
		 	t_tool = dis.ReadUTF();
		 	m_t_nextLevel_id = dis.ReadInt();
		 	t_stage_LED = dis.ReadUTF();
	}}}}
