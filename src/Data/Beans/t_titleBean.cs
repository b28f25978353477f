/*
 * Holds one title row of seven integers and six strings and fills it from a stream. t_title_name,
 * t_title_describe and t_wedding_describe are integers despite their names, and LoadData reads
 * them with ReadInt. LoadData reads all thirteen values in declaration order.
 */
namespace Data.Beans
{
	public class t_titleBean : Data.Containers.BaseBin
	{
		private int m_t_title_id;
		private int m_t_title_type;
		private int m_t_title_turn;
		private int m_t_title_name;
		private int m_t_title_get;
		private int m_t_title_describe;
		private int m_t_wedding_describe;
        public int t_title_id
        {
            set{m_t_title_id = value; }
		    get{return m_t_title_id;}
        }
        public int t_title_type
        {
            set{m_t_title_type = value; }
		    get{return m_t_title_type;}
        }
        public int t_title_turn
        {
            set{m_t_title_turn = value; }
		    get{return m_t_title_turn;}
        }
        public string t_title_bigicon
        {
            get;set;
        }
        public string t_title_icon
        {
            get;set;
        }
        /// <summary>
        /// Read with ReadInt between t_title_icon and t_title_property; making it a string would
        /// require the stream layout to change too.
        /// </summary>
        public int t_title_name
        {
            set{m_t_title_name = value; }
		    get{return m_t_title_name;}
        }
        public string t_title_property
        {
            get;set;
        }
        public int t_title_get
        {
            set{m_t_title_get = value; }
		    get{return m_t_title_get;}
        }
        public string t_title_parameter
        {
            get;set;
        }
        public string t_title_lose
        {
            get;set;
        }
        public int t_title_describe
        {
            set{m_t_title_describe = value; }
		    get{return m_t_title_describe;}
        }
        public int t_wedding_describe
        {
            set{m_t_wedding_describe = value; }
		    get{return m_t_wedding_describe;}
        }
        public string t_saoguang_color
        {
            get;set;
        }


        /// <summary>
        /// A null stream returns at once and leaves every value unchanged. Otherwise the thirteen
        /// reads alternate types as the stream does, ending with the t_saoguang_color string.
        /// </summary>
        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_title_id = dis.ReadInt();
		 	m_t_title_type = dis.ReadInt();
		 	m_t_title_turn = dis.ReadInt();
		 	t_title_bigicon = dis.ReadUTF();
		 	t_title_icon = dis.ReadUTF();
		 	m_t_title_name = dis.ReadInt();
		 	t_title_property = dis.ReadUTF();
		 	m_t_title_get = dis.ReadInt();
		 	t_title_parameter = dis.ReadUTF();
		 	t_title_lose = dis.ReadUTF();
		 	m_t_title_describe = dis.ReadInt();
		 	m_t_wedding_describe = dis.ReadInt();
		 	t_saoguang_color = dis.ReadUTF();
	}}}}
