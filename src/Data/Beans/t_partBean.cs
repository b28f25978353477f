/*
 * Holds one level row for a body-part progression: a text key, numeric level, experience needed,
 * unlock level, experience and gold cost, and a power string. LoadData reads the seven columns in
 * declaration order.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    /// <summary>
    /// The row carries both a string key, t_part_level, and an integer level, t_part_lv. Nothing
    /// here keeps the two consistent.
    /// </summary>
    public class t_partBean : BaseBin
    {
        //程度等级 
        public string t_part_level { get; set; }

        //level 等级 
        private int m_t_part_lv;
        public int t_part_lv
        {
            get { return m_t_part_lv; }
            set { this.m_t_part_lv = value; }
        }

        //所需经验 
        private int m_t_part_expneed;
        public int t_part_expneed
        {
            get { return m_t_part_expneed; }
            set { this.m_t_part_expneed = value; }
        }

        //解锁等级 
        private int m_t_part_lvneed;
        public int t_part_lvneed
        {
            get { return m_t_part_lvneed; }
            set { this.m_t_part_lvneed = value; }
        }

        //怪物 经验 
        private int m_t_part_exp;
        public int t_part_exp
        {
            get { return m_t_part_exp; }
            set { this.m_t_part_exp = value; }
        }

        //所需金币 
        private int m_t_part_goldneed;
        public int t_part_goldneed
        {
            get { return m_t_part_goldneed; }
            set { this.m_t_part_goldneed = value; }
        }

        //战斗力 
        public string t_part_power { get; set; }
        

        /// <summary>
        /// The string key is read first, then five ints, then the power string. A null stream
        /// changes nothing.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                this.t_part_level= dis.ReadUTF();

                this.m_t_part_lv= dis.ReadInt();

                this.m_t_part_expneed= dis.ReadInt();

                this.m_t_part_lvneed= dis.ReadInt();

                this.m_t_part_exp= dis.ReadInt();

                this.m_t_part_goldneed= dis.ReadInt();

                this.t_part_power= dis.ReadUTF();
	        }
	
        }
    }
}
