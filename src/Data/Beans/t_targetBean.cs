/*
 * Holds one target row of five integers and two strings, filled by LoadData from a stream.
 */
namespace Data.Beans
{
	public class t_targetBean : Data.Containers.BaseBin
	{
		private int m_t_id;
		private int m_t_type_id;
		private int m_t_level_limit;
		private int m_t_real;
		private int m_t_play_id;
        public int t_id
        {
            set{m_t_id = value; }
		    get{return m_t_id;}
        }
        public string t_name
        {
            get;set;
        }
        public int t_type_id
        {
            set{m_t_type_id = value; }
		    get{return m_t_type_id;}
        }
        public int t_level_limit
        {
            set{m_t_level_limit = value; }
		    get{return m_t_level_limit;}
        }
        public int t_real
        {
            set{m_t_real = value; }
		    get{return m_t_real;}
        }
        /// <summary>
        /// t_level is a string while t_level_limit is an integer; the stream holds them with those
        /// types, so each must keep its own read method.
        /// </summary>
        public string t_level
        {
            get;set;
        }
        public int t_play_id
        {
            set{m_t_play_id = value; }
		    get{return m_t_play_id;}
        }


        /// <summary>
        /// Reads id, name, type id, level limit, real, level and play id in that order; a null
        /// stream leaves the row untouched.
        /// </summary>
        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_id = dis.ReadInt();
		 	t_name = dis.ReadUTF();
		 	m_t_type_id = dis.ReadInt();
		 	m_t_level_limit = dis.ReadInt();
		 	m_t_real = dis.ReadInt();
		 	t_level = dis.ReadUTF();
		 	m_t_play_id = dis.ReadInt();
	}}}}
