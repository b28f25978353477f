/*
 * Holds one record of the drop table, filled from a binary stream. LoadData reads five integers
 * and two strings in a fixed order and stores them on the object, where other code reads them
 * through the properties. The integer columns have private backing fields that LoadData writes
 * directly. The two string columns, t_item_id and t_drop_size, keep the text exactly as read, so
 * splitting on the separators named in their comments has to happen in whatever code reads them.
 */
using System;
using Data.Containers;
/*
 * It's the description class file that is used to describe the xml file "drop" 
 * @Description drop
 * @Name t_dropBean
 * @Children  当前列表不包含父 和 子
 */
namespace Data.Beans
{
    public class t_dropBean:BaseBin
    {
        public t_dropBean()
        {
        }
        /**
         * 掉落ID
         */
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        /**
         * 掉落类型
         */
        private int m_t_drop_mode;
        public int t_drop_mode
        {
            get { return m_t_drop_mode; }
            set { m_t_drop_mode = value; }
        }
        /**
         * 物品  1 of 5
         * 物品ID(用逗号分割)
         * ==array==split:|
         */
        public String t_item_id { get; set; }
        /**
         * 掉落掉出时长
         */
        private int m_t_power_time;
        public int t_power_time
        {
            get { return m_t_power_time; }
            set { m_t_power_time = value; }
        }
        /**
         * 捡起消失倒计时
         */
        private int m_t_clear_time;
        public int t_clear_time
        {
            get { return m_t_clear_time; }
            set { m_t_clear_time = value; }
        }
        /**
         * 是否需要合并1of2
         * 最大叠加数量
         * ==array==split:,
         */
        public String t_drop_size { get; set; }
        /**
         * 掉落概率
         */
        private int m_t_rate;
        public int t_rate
        {
            get { return m_t_rate; }
            set { m_t_rate = value; }
        }

        /// <summary>
        /// Reads exactly seven values in this order: int, int, string, int, int, string, int. The
        /// order must match how the record was written; swapping two calls shifts every field after
        /// them. If the stream is null, nothing is read, so the ints stay 0 and the strings stay
        /// null.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
		    if (dis != null)
            {
			        m_t_id =  dis.ReadInt();
		            m_t_drop_mode =  dis.ReadInt();
		            t_item_id = dis.ReadUTF();
		            m_t_power_time =  dis.ReadInt();
		            m_t_clear_time =  dis.ReadInt();
		            t_drop_size = dis.ReadUTF();
		            m_t_rate =  dis.ReadInt();
                }
        }
	
    }
}
