/*
 * Holds one online-reward row: an id, a time threshold and a reward item string. LoadData reads
 * the three values in that order.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    public class t_onlinerewardBean : BaseBin
    {
        //ID 
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { this.m_t_id = value; }
        }

        //时间 
        private int m_t_time;
        public int t_time
        {
            get { return m_t_time; }
            set { this.m_t_time = value; }
        }

        //在线奖励物品 
        public string t_onlineitem { get; set; }
        

        /// <summary>
        /// Reads id, time and then the item string. A null stream changes nothing.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                this.m_t_id= dis.ReadInt();

                this.m_t_time= dis.ReadInt();

                this.t_onlineitem= dis.ReadUTF();
	        }
	
        }
    }
}
