/*
 * Holds one record of the equipment compose table, filled from a binary stream. LoadData reads two
 * ints, one string, three ints, six strings and a final int. The property, material, requirement
 * and rate columns stay as raw text, so their separators and numeric ranges are handled by
 * consumers.
 */
using System;
using Data.Containers;
/*
 * It's the description class file that is used to describe the xml file "equip_compose" 
 * @Description equip_compose
 * @Name t_equip_composeBean
 * @Children  当前列表不包含父 和 子
 */
namespace Data.Beans
{
    /// <summary>
    /// Setters store values without validation.
    /// </summary>
    public class t_equip_composeBean:BaseBin
    {
        public t_equip_composeBean()
        {
        }
        /**
         * 锻造属性ID
         */
        private int m_t_equip_compid;
        public int t_equip_compid
        {
            get { return m_t_equip_compid; }
            set { m_t_equip_compid = value; }
        }
        /**
         * 锻造目标ID
         */
        private int m_t_equip_target;
        public int t_equip_target
        {
            get { return m_t_equip_target; }
            set { m_t_equip_target = value; }
        }
        /**
         * (tip)
         */
        public String t_tips { get; set; }
        /**
         * 附魔色系
         */
        private int m_t_equip_color;
        public int t_equip_color
        {
            get { return m_t_equip_color; }
            set { m_t_equip_color = value; }
        }
        /**
         * 附魔阶级(星级)
         */
        private int m_t_equip_star;
        public int t_equip_star
        {
            get { return m_t_equip_star; }
            set { m_t_equip_star = value; }
        }
        /**
         * 激活等级
         */
        private int m_t_open_lvl;
        public int t_open_lvl
        {
            get { return m_t_open_lvl; }
            set { m_t_open_lvl = value; }
        }
        /**
         * 附魔装备属性ID
         * array ==array==split:|
         */
        public String t_pink_property { get; set; }
        /**
         * 材料
         * array
         */
        public String t_material_necessary { get; set; }
        /**
         * 装备等级需求
         */
        public String t_equip_need { get; set; }
        /**
         * 附魔装备部位需求
         */
        public String t_equip_necessary { get; set; }
        /**
         * 附魔装备类型需求
         */
        public String t_equip_type { get; set; }
        /**
         * 锻造附魔概率值 1of2 0-10000共计千分号的概率概率提升值
         */
        public String t_equip_rate { get; set; }
        /**
         * 广播
         */
        private int m_t_broadcast;
        /// <summary>
        /// The only int after the string block and the last value of the record.
        /// </summary>
        public int t_broadcast
        {
            get { return m_t_broadcast; }
            set { m_t_broadcast = value; }
        }

        /// <summary>
        /// Reads thirteen values in declaration order. A null stream skips all of them and leaves
        /// the defaults.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
		    if (dis != null)
            {
			        m_t_equip_compid =  dis.ReadInt();
		            m_t_equip_target =  dis.ReadInt();
		            t_tips = dis.ReadUTF();
		            m_t_equip_color =  dis.ReadInt();
		            m_t_equip_star =  dis.ReadInt();
		            m_t_open_lvl =  dis.ReadInt();
		            // Six consecutive strings, from t_pink_property to t_equip_rate. Their order
		            // alone decides which column each value lands in, and the rate stays text
		            // here.
		            t_pink_property = dis.ReadUTF();
		            t_material_necessary = dis.ReadUTF();
		            t_equip_need = dis.ReadUTF();
		            t_equip_necessary = dis.ReadUTF();
		            t_equip_type = dis.ReadUTF();
		            t_equip_rate = dis.ReadUTF();
		            m_t_broadcast =  dis.ReadInt();
                }
        }
	
    }
}
