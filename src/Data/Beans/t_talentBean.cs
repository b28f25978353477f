/*
 * Holds one talent row of seven integers and four strings, filled by LoadData from a stream in
 * declaration order. t_front_id and the other integers are stored exactly as read, with no check
 * on their range or on whether an id exists elsewhere.
 */
namespace Data.Beans
{
	public class t_talentBean : Data.Containers.BaseBin
	{
		private int m_t_id;
		private int m_t_system;
		private int m_t_front_id;
		private int m_t_point_need;
		private int m_t_talent_type;
		private int m_t_talent_index;
		private int m_t_level_up;
        public int t_id
        {
            set{m_t_id = value; }
		    get{return m_t_id;}
        }
        public string t_name
        {
            get;set;
        }
        public string t_icon_set
        {
            get;set;
        }
        public int t_system
        {
            set{m_t_system = value; }
		    get{return m_t_system;}
        }
        public int t_front_id
        {
            set{m_t_front_id = value; }
		    get{return m_t_front_id;}
        }
        public string t_point_term
        {
            get;set;
        }
        public int t_point_need
        {
            set{m_t_point_need = value; }
		    get{return m_t_point_need;}
        }
        public int t_talent_type
        {
            set{m_t_talent_type = value; }
		    get{return m_t_talent_type;}
        }
        public string t_talent_par
        {
            get;set;
        }
        public int t_talent_index
        {
            set{m_t_talent_index = value; }
		    get{return m_t_talent_index;}
        }
        public int t_level_up
        {
            set{m_t_level_up = value; }
		    get{return m_t_level_up;}
        }


        /// <summary>
        /// Makes eleven reads in a fixed order: id, name, icon set, system, front id, point term,
        /// point need, talent type, talent par, talent index, level up. This is also the
        /// declaration order, so keeping the two aligned lets the stream layout be read straight
        /// from the class.
        /// </summary>
        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_id = dis.ReadInt();
		 	t_name = dis.ReadUTF();
		 	t_icon_set = dis.ReadUTF();
		 	m_t_system = dis.ReadInt();
		 	m_t_front_id = dis.ReadInt();
		 	t_point_term = dis.ReadUTF();
		 	m_t_point_need = dis.ReadInt();
		 	m_t_talent_type = dis.ReadInt();
		 	t_talent_par = dis.ReadUTF();
		 	m_t_talent_index = dis.ReadInt();
		 	m_t_level_up = dis.ReadInt();
	}}}}
