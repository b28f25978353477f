/*
 * Holds one push-notification row: a day number, send time, title, content, weekday set and a
 * must-send flag. LoadData reads the seven columns in declaration order. The time and weekday
 * columns remain unparsed strings.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    public class t_notifyBean : BaseBin
    {
        //id 
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { this.m_t_id = value; }
        }

        //天数 
        private int m_t_day;
        public int t_day
        {
            get { return m_t_day; }
            set { this.m_t_day = value; }
        }

        //推送时间 
        public string t_notify_time { get; set; }

        //title 
        private int m_t_title;
        /// <summary>
        /// The title is an integer while the content is text, so the two columns use different
        /// reader calls.
        /// </summary>
        public int t_title
        {
            get { return m_t_title; }
            set { this.m_t_title = value; }
        }

        //content 
        public string t_content { get; set; }

        //星期ID 
        public string t_day_of_week { get; set; }

        //是否必推 
        private int m_t_is_const;
        /// <summary>
        /// The flag is stored as a plain int; any non-zero check is left to the reader of the
        /// value.
        /// </summary>
        public int t_is_const
        {
            get { return m_t_is_const; }
            set { this.m_t_is_const = value; }
        }
        

        /// <summary>
        /// Column order here must match the stream. A null stream leaves every field as it was.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                this.m_t_id= dis.ReadInt();

                this.m_t_day= dis.ReadInt();

                this.t_notify_time= dis.ReadUTF();

                this.m_t_title= dis.ReadInt();

                this.t_content= dis.ReadUTF();

                this.t_day_of_week= dis.ReadUTF();

                this.m_t_is_const= dis.ReadInt();
	        }
	
        }
    }
}
