/*
 * Holds one row of mixed string and int columns and fills it from a DataInputStream in LoadData.
 * Unlike most of the other beans, the key t_id is a string, read with ReadUTF. Integer columns are
 * written to private backing fields, and string columns are assigned to auto-properties. All
 * values are stored exactly as read, with no range or consistency checks.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_wingsBean : BaseBin
    {
        /// <summary>
        /// The key is a string here, so comparisons against int ids elsewhere would need a
        /// conversion. The stream must also carry it as a string.
        /// </summary>
        public string t_id{get;set;}

        public string t_name{get;set;}

        private int m_t_buff_id;
        public int t_buff_id
        {
            get { return m_t_buff_id; }
            set { m_t_buff_id = value; }
        }

        public string t_property{get;set;}

        public string t_special_property{get;set;}

        private int m_t_fight;
        public int t_fight
        {
            get { return m_t_fight; }
            set { m_t_fight = value; }
        }

        private int m_t_level;
        public int t_level
        {
            get { return m_t_level; }
            set { m_t_level = value; }
        }

        public string t_level_show{get;set;}

        public string t_cost_item_id{get;set;}

        /// <summary>
        /// t_cost_num_min and t_cost_num_max are stored independently. Nothing here enforces min
        /// not greater than max.
        /// </summary>
        private int m_t_cost_num_min;
        public int t_cost_num_min
        {
            get { return m_t_cost_num_min; }
            set { m_t_cost_num_min = value; }
        }

        private int m_t_cost_num_max;
        public int t_cost_num_max
        {
            get { return m_t_cost_num_max; }
            set { m_t_cost_num_max = value; }
        }

        private int m_t_cost_probability;
        public int t_cost_probability
        {
            get { return m_t_cost_probability; }
            set { m_t_cost_probability = value; }
        }

        /// <summary>
        /// Four ints are read back to back: t_blessnum_min, t_blessnum_max, t_blessnum_crit and
        /// t_blessnum_limit. Nothing checks how they relate, and a reorder would load without error
        /// but mix up their values.
        /// </summary>
        private int m_t_blessnum_min;
        public int t_blessnum_min
        {
            get { return m_t_blessnum_min; }
            set { m_t_blessnum_min = value; }
        }

        private int m_t_blessnum_max;
        public int t_blessnum_max
        {
            get { return m_t_blessnum_max; }
            set { m_t_blessnum_max = value; }
        }

        private int m_t_blessnum_crit;
        public int t_blessnum_crit
        {
            get { return m_t_blessnum_crit; }
            set { m_t_blessnum_crit = value; }
        }

        private int m_t_blessnum_limit;
        public int t_blessnum_limit
        {
            get { return m_t_blessnum_limit; }
            set { m_t_blessnum_limit = value; }
        }

        public string t_model{get;set;}

        public string t_model_temp{get;set;}

        public string t_point{get;set;}

        /// <summary>
        /// The only member with the q_ prefix. Its name is used as declared, and it is read as an
        /// int between two string runs.
        /// </summary>
        private int m_q_notice;
        public int q_notice
        {
            get { return m_q_notice; }
            set { m_q_notice = value; }
        }

        public string t_level_hp{get;set;}

        public string t_mount_small{get;set;}

        public string t_mount_big{get;set;}

        /// <summary>
        /// From t_cost_num_min onward, seven ints are read consecutively. This is the longest
        /// same-type run in the row, so it is the most exposed to silent shifts.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
			// A null stream leaves the instance unchanged. On a new instance the strings stay
			// null, including t_id.
			if (dis != null) 
			{
			t_id = dis.ReadUTF();
		t_name = dis.ReadUTF();
		m_t_buff_id = dis.ReadInt();
		t_property = dis.ReadUTF();
		t_special_property = dis.ReadUTF();
		m_t_fight = dis.ReadInt();
		m_t_level = dis.ReadInt();
		t_level_show = dis.ReadUTF();
		t_cost_item_id = dis.ReadUTF();
		m_t_cost_num_min = dis.ReadInt();
		m_t_cost_num_max = dis.ReadInt();
		m_t_cost_probability = dis.ReadInt();
		m_t_blessnum_min = dis.ReadInt();
		m_t_blessnum_max = dis.ReadInt();
		m_t_blessnum_crit = dis.ReadInt();
		m_t_blessnum_limit = dis.ReadInt();
		t_model = dis.ReadUTF();
		t_model_temp = dis.ReadUTF();
		t_point = dis.ReadUTF();
		m_q_notice = dis.ReadInt();
		t_level_hp = dis.ReadUTF();
		t_mount_small = dis.ReadUTF();
		t_mount_big = dis.ReadUTF();
			}		
		}
	}
}
