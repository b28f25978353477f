/*
 * Holds one skill-upgrade row: an item cost, the experience it adds, an experience bar id, and a
 * link to the next skill id. LoadData reads all five integers in declaration order.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    public class t_motionBean : BaseBin
    {
        //技能id 
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { this.m_t_id = value; }
        }

        //对应等级经验条ID 
        private int m_t_exp_bar;
        public int t_exp_bar
        {
            get { return m_t_exp_bar; }
            set { this.m_t_exp_bar = value; }
        }

        //消耗道具 
        private int m_t_item;
        public int t_item
        {
            get { return m_t_item; }
            set { this.m_t_item = value; }
        }

        //增加经验 
        private int m_t_exp_level;
        public int t_exp_level
        {
            get { return m_t_exp_level; }
            set { this.m_t_exp_level = value; }
        }

        //下一技能ID 
        private int m_t_next_id;
        /// <summary>
        /// This links to another row by id. Nothing here checks that the target exists or that
        /// following the links never loops back.
        /// </summary>
        public int t_next_id
        {
            get { return m_t_next_id; }
            set { this.m_t_next_id = value; }
        }
        

        /// <summary>
        /// Reads five ints in sequence. A null stream returns without changing anything.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                this.m_t_id= dis.ReadInt();

                this.m_t_exp_bar= dis.ReadInt();

                this.m_t_item= dis.ReadInt();

                this.m_t_exp_level= dis.ReadInt();

                this.m_t_next_id= dis.ReadInt();
	        }
	
        }
    }
}
