/*
 * Holds one rank reward row of three integers and four strings, filled by LoadData from a stream
 * in which the two types alternate.
 */
namespace Data.Beans
{
	public class t_topathletics_rankrewardBean : Data.Containers.BaseBin
	{
		private int m_t_id;
		private int m_t_grade;
		private int m_t_type;
        public int t_id
        {
            set{m_t_id = value; }
		    get{return m_t_id;}
        }
        public string t_rank
        {
            get;set;
        }
        public int t_grade
        {
            set{m_t_grade = value; }
		    get{return m_t_grade;}
        }
        public string t_reward
        {
            get;set;
        }
        public int t_type
        {
            set{m_t_type = value; }
		    get{return m_t_type;}
        }
        public string t_level_atlas
        {
            get;set;
        }
        public string t_level
        {
            get;set;
        }


        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_id = dis.ReadInt();
		 	// t_rank is a string read between the integer id and the grade, so it is kept as text
		 	// and not converted here.
		 	t_rank = dis.ReadUTF();
		 	m_t_grade = dis.ReadInt();
		 	t_reward = dis.ReadUTF();
		 	m_t_type = dis.ReadInt();
		 	// The last two values, t_level_atlas and t_level, are both strings.
		 	t_level_atlas = dis.ReadUTF();
		 	t_level = dis.ReadUTF();
	}}}}
