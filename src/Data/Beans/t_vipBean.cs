/*
 * Holds one wide row of mixed int and string columns and fills it from a DataInputStream in
 * LoadData. Integer columns sit in private backing fields that LoadData writes directly, and
 * string columns are auto-properties that receive the raw text. The row alternates between runs of
 * ints and runs of strings. Within a run of the same type, a misordered read loads silently with
 * the values shifted, while a type mismatch puts the whole stream out of step. The member
 * declaration order mirrors the read order, which makes it the easiest reference when adding a
 * column.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_vipBean : BaseBin
    {
        /// <summary>
        /// The key column is t_vip_id, not t_id as in the other beans. It is the first value read.
        /// </summary>
        private int m_t_vip_id;
        public int t_vip_id{
            get { return m_t_vip_id;}
            set { m_t_vip_id = value;}
        }

        private int m_t_exp_level;
        public int t_exp_level
        {
            get { return m_t_exp_level; }
            set { m_t_exp_level = value; }
        }

        private int m_t_vip_level;
        public int t_vip_level
        {
            get { return m_t_vip_level; }
            set { m_t_vip_level = value; }
        }

        /// <summary>
        /// Five strings are read consecutively from here to t_vip_addition. They are stored
        /// unparsed, and their order must match the stream.
        /// </summary>
        public string t_vip_ditutj{get;set;}

        public string t_vip_ditu{get;set;}

        public string t_vip_lihuatj{get;set;}

        public string t_vip_lihua{get;set;}

        public string t_vip_addition{get;set;}

        /// <summary>
        /// From t_boss_plies to t_vip_yunbiao_buy, five ints are read in a row. Each pair of them
        /// can be swapped silently if the calls are reordered.
        /// </summary>
        private int m_t_boss_plies;
        public int t_boss_plies
        {
            get { return m_t_boss_plies; }
            set { m_t_boss_plies = value; }
        }

        private int m_t_boss_times;
        public int t_boss_times
        {
            get { return m_t_boss_times; }
            set { m_t_boss_times = value; }
        }

        private int m_t_wild_times;
        public int t_wild_times
        {
            get { return m_t_wild_times; }
            set { m_t_wild_times = value; }
        }

        private int m_t_pet_exp;
        public int t_pet_exp
        {
            get { return m_t_pet_exp; }
            set { m_t_pet_exp = value; }
        }

        private int m_t_vip_yunbiao_buy;
        public int t_vip_yunbiao_buy
        {
            get { return m_t_vip_yunbiao_buy; }
            set { m_t_vip_yunbiao_buy = value; }
        }

        /// <summary>
        /// Three strings follow the int run. Here a type mismatch with the stream would derail
        /// every later read, not only these three.
        /// </summary>
        public string t_petGuards_buy{get;set;}

        public string t_deepValley_buy{get;set;}

        public string t_godsVault_buy{get;set;}

        private int m_t_expRoom_expediteTimes;
        public int t_expRoom_expediteTimes
        {
            get { return m_t_expRoom_expediteTimes; }
            set { m_t_expRoom_expediteTimes = value; }
        }

        private int m_t_valkyrie_basic;
        public int t_valkyrie_basic
        {
            get { return m_t_valkyrie_basic; }
            set { m_t_valkyrie_basic = value; }
        }

        public string t_valkyrie_buy{get;set;}

        /// <summary>
        /// t_pray_time is an int and t_pray_rate is a string, even though they are declared and
        /// read side by side.
        /// </summary>
        private int m_t_pray_time;
        public int t_pray_time
        {
            get { return m_t_pray_time; }
            set { m_t_pray_time = value; }
        }

        public string t_pray_rate{get;set;}

        private int m_t_fly_shoes;
        public int t_fly_shoes
        {
            get { return m_t_fly_shoes; }
            set { m_t_fly_shoes = value; }
        }

        public string t_open_title{get;set;}

        private int m_t_ring_task;
        public int t_ring_task
        {
            get { return m_t_ring_task; }
            set { m_t_ring_task = value; }
        }

        private int m_t_offline_exp;
        public int t_offline_exp
        {
            get { return m_t_offline_exp; }
            set { m_t_offline_exp = value; }
        }

        /// <summary>
        /// The name is used exactly as declared, with the doubled prefix. The backing field follows
        /// the same pattern.
        /// </summary>
        private int m_t_t_Arena_times;
        public int t_t_Arena_times
        {
            get { return m_t_t_Arena_times; }
            set { m_t_t_Arena_times = value; }
        }

        private int m_t_ah_tax;
        public int t_ah_tax
        {
            get { return m_t_ah_tax; }
            set { m_t_ah_tax = value; }
        }

        public string t_buff{get;set;}

        /// <summary>
        /// A run of six ints starts here and ends at t_gift_id. If a column is inserted into the
        /// stream but not here, every value after the insertion point is taken from the wrong
        /// column.
        /// </summary>
        private int m_t_online_exp;
        public int t_online_exp
        {
            get { return m_t_online_exp; }
            set { m_t_online_exp = value; }
        }

        private int m_t_boss_limit;
        public int t_boss_limit
        {
            get { return m_t_boss_limit; }
            set { m_t_boss_limit = value; }
        }

        private int m_t_buqian_number;
        public int t_buqian_number
        {
            get { return m_t_buqian_number; }
            set { m_t_buqian_number = value; }
        }

        private int m_t_skytower_more;
        public int t_skytower_more
        {
            get { return m_t_skytower_more; }
            set { m_t_skytower_more = value; }
        }

        private int m_t_vip_xiuwei;
        public int t_vip_xiuwei
        {
            get { return m_t_vip_xiuwei; }
            set { m_t_vip_xiuwei = value; }
        }

        private int m_t_gift_id;
        public int t_gift_id
        {
            get { return m_t_gift_id; }
            set { m_t_gift_id = value; }
        }

        public string t_level_gift_reward{get;set;}

        public string t_week_gift_reward{get;set;}

        /// <summary>
        /// The four ints from t_drug_auto to t_open_pet are read back to back and are stored with
        /// no range checks.
        /// </summary>
        private int m_t_drug_auto;
        public int t_drug_auto
        {
            get { return m_t_drug_auto; }
            set { m_t_drug_auto = value; }
        }

        private int m_t_open_women;
        public int t_open_women
        {
            get { return m_t_open_women; }
            set { m_t_open_women = value; }
        }

        private int m_t_daily_task;
        public int t_daily_task
        {
            get { return m_t_daily_task; }
            set { m_t_daily_task = value; }
        }

        private int m_t_open_pet;
        public int t_open_pet
        {
            get { return m_t_open_pet; }
            set { m_t_open_pet = value; }
        }

        /// <summary>
        /// The row ends with five consecutive strings, t_vipnumber_tj through t_viptq_3.
        /// </summary>
        public string t_vipnumber_tj{get;set;}

        public string t_vipnumber_1{get;set;}

        public string t_viptq_1{get;set;}

        public string t_viptq_2{get;set;}

        public string t_viptq_3{get;set;}

        /// <summary>
        /// One call consumes one full record. If a read throws partway through, the members
        /// assigned before it hold new data and the rest keep their prior values, so the instance
        /// can mix two records.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
			// A null stream reads nothing. On a new instance the ints stay 0 and the strings stay
			// null.
			if (dis != null) 
			{
			m_t_vip_id = dis.ReadInt();
		m_t_exp_level = dis.ReadInt();
		m_t_vip_level = dis.ReadInt();
		t_vip_ditutj = dis.ReadUTF();
		t_vip_ditu = dis.ReadUTF();
		t_vip_lihuatj = dis.ReadUTF();
		t_vip_lihua = dis.ReadUTF();
		t_vip_addition = dis.ReadUTF();
		m_t_boss_plies = dis.ReadInt();
		m_t_boss_times = dis.ReadInt();
		m_t_wild_times = dis.ReadInt();
		m_t_pet_exp = dis.ReadInt();
		m_t_vip_yunbiao_buy = dis.ReadInt();
		t_petGuards_buy = dis.ReadUTF();
		t_deepValley_buy = dis.ReadUTF();
		t_godsVault_buy = dis.ReadUTF();
		m_t_expRoom_expediteTimes = dis.ReadInt();
		m_t_valkyrie_basic = dis.ReadInt();
		t_valkyrie_buy = dis.ReadUTF();
		m_t_pray_time = dis.ReadInt();
		t_pray_rate = dis.ReadUTF();
		m_t_fly_shoes = dis.ReadInt();
		t_open_title = dis.ReadUTF();
		m_t_ring_task = dis.ReadInt();
		m_t_offline_exp = dis.ReadInt();
		m_t_t_Arena_times = dis.ReadInt();
		m_t_ah_tax = dis.ReadInt();
		t_buff = dis.ReadUTF();
		m_t_online_exp = dis.ReadInt();
		m_t_boss_limit = dis.ReadInt();
		m_t_buqian_number = dis.ReadInt();
		m_t_skytower_more = dis.ReadInt();
		m_t_vip_xiuwei = dis.ReadInt();
		m_t_gift_id = dis.ReadInt();
		t_level_gift_reward = dis.ReadUTF();
		t_week_gift_reward = dis.ReadUTF();
		m_t_drug_auto = dis.ReadInt();
		m_t_open_women = dis.ReadInt();
		m_t_daily_task = dis.ReadInt();
		m_t_open_pet = dis.ReadInt();
		t_vipnumber_tj = dis.ReadUTF();
		t_vipnumber_1 = dis.ReadUTF();
		t_viptq_1 = dis.ReadUTF();
		t_viptq_2 = dis.ReadUTF();
		t_viptq_3 = dis.ReadUTF();
			}		
		}
	}
}
