/*
 * Holds one monthly-card configuration row: prices, validity, discount, a title id, a daily reward
 * list and a description. LoadData reads the eight columns in declaration order. Integers go to
 * their backing fields, and the reward and description stay as raw strings.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    public class t_month_cardBean : BaseBin
    {
        //月卡id 
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { this.m_t_id = value; }
        }

        //有效期 
        private int m_t_validity;
        public int t_validity
        {
            get { return m_t_validity; }
            set { this.m_t_validity = value; }
        }

        //价格 
        private int m_t_price;
        /// <summary>
        /// t_price and t_renew are separate raw integers. No relation between them, such as renewal
        /// being cheaper, is enforced here.
        /// </summary>
        public int t_price
        {
            get { return m_t_price; }
            set { this.m_t_price = value; }
        }

        //续费价格 
        private int m_t_renew;
        public int t_renew
        {
            get { return m_t_renew; }
            set { this.m_t_renew = value; }
        }

        //省钱折扣 
        private int m_t_discount;
        public int t_discount
        {
            get { return m_t_discount; }
            set { this.m_t_discount = value; }
        }

        //每日领取 
        public string t_daily_reward { get; set; }

        //称号 
        private int m_t_title;
        public int t_title
        {
            get { return m_t_title; }
            set { this.m_t_title = value; }
        }

        //描述 
        public string t_desc { get; set; }
        

        /// <summary>
        /// The read order defines the record layout, so inserting a column means changing the
        /// writer in step. A null stream leaves the fields as they were.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                this.m_t_id= dis.ReadInt();

                this.m_t_validity= dis.ReadInt();

                this.m_t_price= dis.ReadInt();

                this.m_t_renew= dis.ReadInt();

                this.m_t_discount= dis.ReadInt();

                this.t_daily_reward= dis.ReadUTF();

                this.m_t_title= dis.ReadInt();

                this.t_desc= dis.ReadUTF();
	        }
	
        }
    }
}
