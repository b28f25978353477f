/*
 * Holds one launch-event row: a page number and name, a condition, reward, script number, count,
 * activity info and a guild-only column. LoadData reads the nine columns in declaration order.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    public class t_openserver_crazyBean : BaseBin
    {
        //ID 
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { this.m_t_id = value; }
        }

        //PageNum 
        private int m_t_page;
        public int t_page
        {
            get { return m_t_page; }
            set { this.m_t_page = value; }
        }

        //pageName 
        public string t_page_name { get; set; }

        //Condition 
        public string t_condition { get; set; }

        //reward_mail 
        public string t_reward { get; set; }

        //addioninfo 
        private int m_t_script;
        /// <summary>
        /// Despite the note's wording, this column is read as a single integer.
        /// </summary>
        public int t_script
        {
            get { return m_t_script; }
            set { this.m_t_script = value; }
        }

        //num 
        public string t_num { get; set; }

        //activityInfo 
        public string t_activity_info { get; set; }

        //gang_only 
        public string t_gang_only { get; set; }
        

        /// <summary>
        /// Reads the nine values in declaration order. A null stream leaves every field as it was.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                this.m_t_id= dis.ReadInt();

                this.m_t_page= dis.ReadInt();

                this.t_page_name= dis.ReadUTF();

                this.t_condition= dis.ReadUTF();

                this.t_reward= dis.ReadUTF();

                this.m_t_script= dis.ReadInt();

                this.t_num= dis.ReadUTF();

                this.t_activity_info= dis.ReadUTF();

                this.t_gang_only= dis.ReadUTF();
	        }
	
        }
    }
}
