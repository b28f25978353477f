/*
 * Holds one top-up product row: visibility, product type, sort index, price, diamond and rebate
 * amounts, first-purchase bonuses, monthly-card and purchase-limit settings, extra rewards and
 * icon text. LoadData reads all twenty-five columns in declaration order. Integers go into backing
 * fields and text goes through auto-properties. The diamond and rebate columns are strings even
 * though they hold amounts, so arithmetic on them needs parsing first.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    public class t_payBean : BaseBin
    {
        //充值id 
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { this.m_t_id = value; }
        }

        //充值中心显示关闭,0 = 不显示 1 = 显示 
        private int m_t_show;
        /// <summary>
        /// The note documents only 0 and 1. The setter accepts any int.
        /// </summary>
        public int t_show
        {
            get { return m_t_show; }
            set { this.m_t_show = value; }
        }

        //0 = 钻石 1 = 月卡 2 = 礼包 
        private int m_t_type;
        /// <summary>
        /// Only 0, 1 and 2 are described, but the value is stored unchecked.
        /// </summary>
        public int t_type
        {
            get { return m_t_type; }
            set { this.m_t_type = value; }
        }

        //列表排序 
        private int m_t_index;
        public int t_index
        {
            get { return m_t_index; }
            set { this.m_t_index = value; }
        }

        //价格元 
        private int m_t_price;
        /// <summary>
        /// The price is a whole integer, so a fractional price cannot be represented in this field.
        /// </summary>
        public int t_price
        {
            get { return m_t_price; }
            set { this.m_t_price = value; }
        }

        //标题 
        public string t_title { get; set; }

        //钻石 
        public string t_diamond { get; set; }

        //返利 
        public string t_rebate { get; set; }

        //首冲绑定钻石 
        public string t_first_common_diamond { get; set; }

        //首冲钻石 
        public string t_first { get; set; }

        //返利 直接使用获得的钻石 
        public string t_after_rebate { get; set; }

        //是否影响首冲 
        private int m_t_pay_activity;
        public int t_pay_activity
        {
            get { return m_t_pay_activity; }
            set { this.m_t_pay_activity = value; }
        }

        //月卡类型 
        private int m_t_card_type;
        public int t_card_type
        {
            get { return m_t_card_type; }
            set { this.m_t_card_type = value; }
        }

        //按天累加购买 
        private int m_t_limit_day;
        public int t_limit_day
        {
            get { return m_t_limit_day; }
            set { this.m_t_limit_day = value; }
        }

        //月卡存入邮箱奖励 
        public string t_daily_reward { get; set; }

        //限购类型 
        private int m_t_limit_type;
        public int t_limit_type
        {
            get { return m_t_limit_type; }
            set { this.m_t_limit_type = value; }
        }

        //限购数量 0为不限购 
        private int m_t_limit;
        /// <summary>
        /// 0 is the documented unlimited case. This class stores the value unchanged, so the zero
        /// check falls to whoever enforces the limit.
        /// </summary>
        public int t_limit
        {
            get { return m_t_limit; }
            set { this.m_t_limit = value; }
        }

        //额外奖励 
        public string t_order { get; set; }

        //数量单位 
        public string t_quantifier { get; set; }

        //VIP奖励 
        public string t_vip_addition { get; set; }

        //第一排显示icon 
        public string t_icon1 { get; set; }

        //第二排显示icon 
        public string t_icon2 { get; set; }

        //第一个icon显示alts 
        public string t_icon_alts { get; set; }

        //是否单独显示该icon 
        public string t_icon { get; set; }

        //图标 
        public string t_alts { get; set; }
        

        /// <summary>
        /// The order of the twenty-five reads fixes the record layout. The long string block from
        /// t_title to t_after_rebate, and the icon block at the end, must keep their positions. A
        /// null stream returns with every field untouched.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                this.m_t_id= dis.ReadInt();

                this.m_t_show= dis.ReadInt();

                this.m_t_type= dis.ReadInt();

                this.m_t_index= dis.ReadInt();

                this.m_t_price= dis.ReadInt();

                this.t_title= dis.ReadUTF();

                this.t_diamond= dis.ReadUTF();

                this.t_rebate= dis.ReadUTF();

                this.t_first_common_diamond= dis.ReadUTF();

                this.t_first= dis.ReadUTF();

                this.t_after_rebate= dis.ReadUTF();

                // The reads switch back to integers here for the pay-activity, card type and
                // day-limit columns.
                this.m_t_pay_activity= dis.ReadInt();

                this.m_t_card_type= dis.ReadInt();

                this.m_t_limit_day= dis.ReadInt();

                this.t_daily_reward= dis.ReadUTF();

                this.m_t_limit_type= dis.ReadInt();

                this.m_t_limit= dis.ReadInt();

                this.t_order= dis.ReadUTF();

                this.t_quantifier= dis.ReadUTF();

                this.t_vip_addition= dis.ReadUTF();

                this.t_icon1= dis.ReadUTF();

                this.t_icon2= dis.ReadUTF();

                this.t_icon_alts= dis.ReadUTF();

                this.t_icon= dis.ReadUTF();

                // This is the final column of the product record.
                this.t_alts= dis.ReadUTF();
	        }
	
        }
    }
}
