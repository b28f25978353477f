/*
 * Holds one reward tier row with an id, a reward string, a rune box draw count and an experience
 * bonus cap. LoadData reads these four values in declaration order.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    public class t_mountaintopBean : BaseBin
    {
        //编号
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { this.m_t_id = value; }
        }

        //领取后总计奖励 
        public string t_reward { get; set; }

        //符文箱抽取次数 
        private int m_t_rune_box;
        public int t_rune_box
        {
            get { return m_t_rune_box; }
            set { this.m_t_rune_box = value; }
        }

        //经验加成上限 
        private int m_t_exp_bonus;
        public int t_exp_bonus
        {
            get { return m_t_exp_bonus; }
            set { this.m_t_exp_bonus = value; }
        }
        

        /// <summary>
        /// Reads id, reward, draw count, then bonus cap. A null stream changes nothing.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                this.m_t_id= dis.ReadInt();

                this.t_reward= dis.ReadUTF();

                this.m_t_rune_box= dis.ReadInt();

                this.m_t_exp_bonus= dis.ReadInt();
	        }
	
        }
    }
}
