using Data.Containers;
/*
 * It's the description class file that is used to describe the xml file "expcave_monsterdrop" 
 * @Description expcave_monsterdrop
 * @Name t_expcave_monsterdropBean
 * @Children  当前列表不包含父 和 子
 */
namespace Data.Beans
{
    /// <summary>
    /// Experience-cave multipliers held as three ints, with m_t_type read first.
    /// </summary>
    public class t_expcave_monsterdropBean:BaseBin
    {
        public t_expcave_monsterdropBean()
        {
        }
        /**
         * id
         */
        private int m_t_type;
        public int t_type
        {
            get { return m_t_type; }
            set { m_t_type = value; }
        }
        /**
         * 经验倍数
         */
        private int m_t_exp_rate;
        public int t_exp_rate
        {
            get { return m_t_exp_rate; }
            set { m_t_exp_rate = value; }
        }
        /**
         * 掉落概率提升倍数
         */
        private int m_t_item_times;
        public int t_item_times
        {
            get { return m_t_item_times; }
            set { m_t_item_times = value; }
        }

        public void LoadData(DataInputStream dis)
        {
		    if (dis != null)
            {
			        // t_exp_rate and t_item_times are adjacent ints. Swapping their reads loads
			        // without error but exchanges the two multipliers.
			        m_t_type =  dis.ReadInt();
		            m_t_exp_rate =  dis.ReadInt();
		            m_t_item_times =  dis.ReadInt();
                }
        }
	
    }
}
