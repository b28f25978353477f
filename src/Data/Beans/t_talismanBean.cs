/*
 * Holds one talisman row of eight integers and nineteen strings and fills it from a binary stream.
 * LoadData reads twenty-seven values in declaration order, starting with the id and then a run of
 * eleven strings. Integers go into private backing fields and strings into auto-properties, and
 * the setters let other code change any value afterwards. Position values such as t_player_pos are
 * kept as raw strings, so any parsing happens in the code that reads them.
 */
namespace Data.Beans
{
	public class t_talismanBean : Data.Containers.BaseBin
	{
		private int m_t_id;
		private int m_t_activity_type;
		private int m_t_dungeon_activation;
		private int m_t_type;
		private int m_t_function;
		private int m_t_update;
		private int m_t_success_rate;
		private int m_t_fail_rate;
        public int t_id
        {
            set{m_t_id = value; }
		    get{return m_t_id;}
        }
        public string t_name
        {
            get;set;
        }
        /// <summary>
        /// Eleven consecutive string reads follow the id in the stream, from t_name to t_line; a
        /// missing or extra string here misaligns every later read.
        /// </summary>
        public string t_high_res
        {
            get;set;
        }
        public string t_low_res
        {
            get;set;
        }
        public string t_icon_atlas
        {
            get;set;
        }
        public string t_icon
        {
            get;set;
        }
        public string t_player_pos
        {
            get;set;
        }
        public string t_rawimg_pos
        {
            get;set;
        }
        public string t_rawimg_before
        {
            get;set;
        }
        public string t_rawimg_later
        {
            get;set;
        }
        public string t_rawing_flying
        {
            get;set;
        }
        public string t_line
        {
            get;set;
        }
        public int t_activity_type
        {
            set{m_t_activity_type = value; }
		    get{return m_t_activity_type;}
        }
        public int t_dungeon_activation
        {
            set{m_t_dungeon_activation = value; }
		    get{return m_t_dungeon_activation;}
        }
        public string t_activity_condition
        {
            get;set;
        }
        public string t_activity_des
        {
            get;set;
        }
        public string t_task_show
        {
            get;set;
        }
        public string t_story_name
        {
            get;set;
        }
        public string t_story_des
        {
            get;set;
        }
        public int t_type
        {
            set{m_t_type = value; }
		    get{return m_t_type;}
        }
        public int t_function
        {
            set{m_t_function = value; }
		    get{return m_t_function;}
        }
        public string t_property
        {
            get;set;
        }
        public int t_update
        {
            set{m_t_update = value; }
		    get{return m_t_update;}
        }
        public string t_update_condition
        {
            get;set;
        }
        public string t_update_consume
        {
            get;set;
        }
        /// <summary>
        /// t_success_rate and t_fail_rate are two independent integers read from the stream;
        /// nothing here ties one to the other or limits their range.
        /// </summary>
        public int t_success_rate
        {
            set{m_t_success_rate = value; }
		    get{return m_t_success_rate;}
        }
        public int t_fail_rate
        {
            set{m_t_fail_rate = value; }
		    get{return m_t_fail_rate;}
        }


        /// <summary>
        /// A null stream returns without reading and leaves every member as it was.
        /// </summary>
        public void LoadData(DataInputStream dis)
		{
			if (dis != null)
			{
		 	m_t_id = dis.ReadInt();
		 	t_name = dis.ReadUTF();
		 	t_high_res = dis.ReadUTF();
		 	t_low_res = dis.ReadUTF();
		 	t_icon_atlas = dis.ReadUTF();
		 	t_icon = dis.ReadUTF();
		 	t_player_pos = dis.ReadUTF();
		 	t_rawimg_pos = dis.ReadUTF();
		 	t_rawimg_before = dis.ReadUTF();
		 	t_rawimg_later = dis.ReadUTF();
		 	t_rawing_flying = dis.ReadUTF();
		 	t_line = dis.ReadUTF();
		 	// These are the first integers after the string run; ReadInt is required here because
		 	// the stream switches type at this point.
		 	m_t_activity_type = dis.ReadInt();
		 	m_t_dungeon_activation = dis.ReadInt();
		 	t_activity_condition = dis.ReadUTF();
		 	t_activity_des = dis.ReadUTF();
		 	t_task_show = dis.ReadUTF();
		 	t_story_name = dis.ReadUTF();
		 	t_story_des = dis.ReadUTF();
		 	m_t_type = dis.ReadInt();
		 	m_t_function = dis.ReadInt();
		 	t_property = dis.ReadUTF();
		 	m_t_update = dis.ReadInt();
		 	t_update_condition = dis.ReadUTF();
		 	t_update_consume = dis.ReadUTF();
		 	m_t_success_rate = dis.ReadInt();
		 	m_t_fail_rate = dis.ReadInt();
	}}}}
