/*
 * Holds one record of the equipment suit table, filled from a binary stream. LoadData reads an
 * int, a string, an int, a string, three ints and then three strings, storing each in its
 * property. The part, stage, star and refine columns stay as raw text.
 */
using System;
using Data.Containers;
/*
 * It's the description class file that is used to describe the xml file "equip_suit" 
 * @Description equip_suit
 * @Name t_equip_suitBean
 * @Children  当前列表不包含父 和 子
 */
namespace Data.Beans
{
    public class t_equip_suitBean:BaseBin
    {
        public t_equip_suitBean()
        {
        }
        /**
         * id
         */
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        /**
         * 套装名字
         */
        public String t_suit_name { get; set; }
        /**
         * 类型
         */
        private int m_t_type;
        public int t_type
        {
            get { return m_t_type; }
            set { m_t_type = value; }
        }
        /**
         * 部位
         */
        public String t_equip_part { get; set; }
        /**
         * 套装解锁对象
         */
        private int m_t_equip_unlock;
        public int t_equip_unlock
        {
            get { return m_t_equip_unlock; }
            set { m_t_equip_unlock = value; }
        }
        /**
         * 洗练继承
         */
        private int m_t_suit_inheritance;
        public int t_suit_inheritance
        {
            get { return m_t_suit_inheritance; }
            set { m_t_suit_inheritance = value; }
        }
        /**
         * 套装等级
         */
        private int m_t_suit_level;
        public int t_suit_level
        {
            get { return m_t_suit_level; }
            set { m_t_suit_level = value; }
        }
        /**
         * 套装阶数
         */
        public String t_equip_stage { get; set; }
        /**
         * 星数
         */
        public String t_default_star { get; set; }
        /**
         * 洗练
         */
        public String t_property { get; set; }

        /// <summary>
        /// Ten reads in declaration order. A null stream leaves the ints at 0 and the strings at
        /// null.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
		    if (dis != null)
            {
			        m_t_id =  dis.ReadInt();
		            t_suit_name = dis.ReadUTF();
		            m_t_type =  dis.ReadInt();
		            t_equip_part = dis.ReadUTF();
		            m_t_equip_unlock =  dis.ReadInt();
		            m_t_suit_inheritance =  dis.ReadInt();
		            m_t_suit_level =  dis.ReadInt();
		            // t_equip_stage and t_default_star are strings even though they hold stage and
		            // star data, so numeric comparisons need parsing first.
		            t_equip_stage = dis.ReadUTF();
		            t_default_star = dis.ReadUTF();
		            // The last value of the record, kept as raw text.
		            t_property = dis.ReadUTF();
                }
        }
	
    }
}
