/*
 * Holds one row that mixes int and string columns and fills it from a DataInputStream. LoadData
 * assigns ints to the private backing fields and strings to the auto-properties, reading in the
 * order the members are declared. Reading does no checks or conversions, so every value is exactly
 * what the stream held.
 */
using Data.Containers;

namespace Data.Beans
{
    public class t_training_taskBean : BaseBin
    {
        private int m_t_id;
        public int t_id{
            get { return m_t_id;}
            set { m_t_id = value;}
        }

        private int m_t_transmigration_level;
        public int t_transmigration_level
        {
            get { return m_t_transmigration_level; }
            set { m_t_transmigration_level = value; }
        }

        /// <summary>
        /// Kept as the raw string from the stream. No parsing or range check happens here, so any
        /// structure inside it is handled by whoever reads the property.
        /// </summary>
        public string t_level_section{get;set;}

        private int m_t_difficulty;
        public int t_difficulty
        {
            get { return m_t_difficulty; }
            set { m_t_difficulty = value; }
        }

        public string t_picture{get;set;}

        public string t_dialogue{get;set;}

        private int m_t_script_id;
        public int t_script_id
        {
            get { return m_t_script_id; }
            set { m_t_script_id = value; }
        }

        private int m_t_deliver_type;
        public int t_deliver_type
        {
            get { return m_t_deliver_type; }
            set { m_t_deliver_type = value; }
        }

        public string t_target{get;set;}

        /// <summary>
        /// Stored as read, with no clamping to a range such as 0 to 100.
        /// </summary>
        private int m_t_probability;
        public int t_probability
        {
            get { return m_t_probability; }
            set { m_t_probability = value; }
        }

        public string t_end_need{get;set;}

        private int m_t_accept_npc_id;
        public int t_accept_npc_id
        {
            get { return m_t_accept_npc_id; }
            set { m_t_accept_npc_id = value; }
        }

        private int m_t_deliver_npc_id;
        public int t_deliver_npc_id
        {
            get { return m_t_deliver_npc_id; }
            set { m_t_deliver_npc_id = value; }
        }

        private int m_t_deduct_flag;
        public int t_deduct_flag
        {
            get { return m_t_deduct_flag; }
            set { m_t_deduct_flag = value; }
        }

        public string t_reward{get;set;}

        public string t_quickly_finish{get;set;}

        public string t_extra_bonus{get;set;}

        /// <summary>
        /// Each call consumes one record's worth of values. If a read throws partway through, the
        /// fields assigned before it keep their new values and the later ones keep their old ones.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
			if (dis != null) 
			{
			m_t_id = dis.ReadInt();
		m_t_transmigration_level = dis.ReadInt();
		t_level_section = dis.ReadUTF();
		m_t_difficulty = dis.ReadInt();
		t_picture = dis.ReadUTF();
		t_dialogue = dis.ReadUTF();
		m_t_script_id = dis.ReadInt();
		m_t_deliver_type = dis.ReadInt();
		t_target = dis.ReadUTF();
		m_t_probability = dis.ReadInt();
		t_end_need = dis.ReadUTF();
		// Three ints follow in a row. If their order here ever disagreed with the stream, all
		// three would load without error but hold each other's values.
		m_t_accept_npc_id = dis.ReadInt();
		m_t_deliver_npc_id = dis.ReadInt();
		m_t_deduct_flag = dis.ReadInt();
		// The last three columns are consecutive strings, so they are just as exposed to a silent
		// swap if the order changes.
		t_reward = dis.ReadUTF();
		t_quickly_finish = dis.ReadUTF();
		t_extra_bonus = dis.ReadUTF();
			}		
		}
	}
}
