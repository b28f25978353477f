/*
 * Holds one record of the equipment table, filled by LoadData from a binary stream. Ints and
 * strings alternate in an irregular pattern over 26 reads, and that pattern is the record layout.
 * Property, suit and enhancement columns stay as raw strings. t_dress_id has the same name and
 * type as the key column of t_dressBean, but this class does no lookup between them.
 */
using System;
using Data.Containers;
/*
 * It's the description class file that is used to describe the xml file "equip" 
 * @Description equip
 * @Name t_equipBean
 * @Children  当前列表不包含父 和 子
 */
namespace Data.Beans
{
    /// <summary>
    /// A data holder with pass-through setters. No field depends on another, and nothing is
    /// computed.
    /// </summary>
    public class t_equipBean:BaseBin
    {
        public t_equipBean()
        {
        }
        /**
         * 装备ID
         */
        private int m_t_equip_id;
        /// <summary>
        /// First value of every record. It is assigned before any other read.
        /// </summary>
        public int t_equip_id
        {
            get { return m_t_equip_id; }
            set { m_t_equip_id = value; }
        }
        /**
         * 类型
         */
        private int m_t_equip_type;
        public int t_equip_type
        {
            get { return m_t_equip_type; }
            set { m_t_equip_type = value; }
        }
        /**
         * 阶数
         */
        private int m_t_equip_stage;
        public int t_equip_stage
        {
            get { return m_t_equip_stage; }
            set { m_t_equip_stage = value; }
        }
        /**
         * 装备默认
         */
        private int m_t_default;
        public int t_default
        {
            get { return m_t_default; }
            set { m_t_default = value; }
        }
        /**
         * 基础大模型
         */
        public String t_show { get; set; }
        /**
         * 完美大模型
         */
        public String t_perfect_num { get; set; }
        /**
         * 星数
         */
        private int m_t_star;
        public int t_star
        {
            get { return m_t_star; }
            set { m_t_star = value; }
        }
        /**
         * 是否极品
         */
        private int m_t_superb;
        public int t_superb
        {
            get { return m_t_superb; }
            set { m_t_superb = value; }
        }
        /**
         * 基础属性
         */
        public String t_first_property { get; set; }
        /**
         * 完美属性
         */
        public String t_perfect_property { get; set; }
        /**
         * 套装效果
         */
        public String t_equip_suitsfulfll { get; set; }
        /**
         * 对小怪伤害加成
         */
        public String t_equip_fairykill { get; set; }
        /**
         * 对Boss伤害加成
         */
        public String t_equip_godkill { get; set; }
        /**
         * 职业禁止穿戴
         */
        public String t_equip_profession { get; set; }
        /**
         * 进化装备
         */
        private int m_t_equip_evolve;
        public int t_equip_evolve
        {
            get { return m_t_equip_evolve; }
            set { m_t_equip_evolve = value; }
        }
        /**
         * 装备等级
         */
        private int m_t_equip_level;
        public int t_equip_level
        {
            get { return m_t_equip_level; }
            set { m_t_equip_level = value; }
        }
        /**
         * 装备部位
         */
        private int m_t_equip_part;
        /// <summary>
        /// Stored as an int exactly as read. Nothing limits it to a known set of slots.
        /// </summary>
        public int t_equip_part
        {
            get { return m_t_equip_part; }
            set { m_t_equip_part = value; }
        }
        /**
         * 随机属性
         */
        public String t_equip_att { get; set; }
        /**
         * 强化加成数值
         */
        public String t_equip_ext_num { get; set; }
        /**
         * 强化加成可关联孔数
         */
        private int m_t_equip_spc_num;
        public int t_equip_spc_num
        {
            get { return m_t_equip_spc_num; }
            set { m_t_equip_spc_num = value; }
        }
        /**
         * 强化加成描述-附魔
         */
        public String t_equip_ext_wet { get; set; }
        /**
         * 强化加成描述
         */
        public String t_equip_ext_nor { get; set; }
        /**
         * 强化加成描述-镶嵌
         */
        public String t_equip_ext_spc { get; set; }
        /**
         * 强化加成属性展示
         */
        public String t_equip_ext_skl { get; set; }
        /**
         * 对应部位套装
         */
        private int m_t_equip_group;
        public int t_equip_group
        {
            get { return m_t_equip_group; }
            set { m_t_equip_group = value; }
        }
        /**
         * 三阶以上套装效果展示
         */
        private int m_t_dress_id;
        /// <summary>
        /// The last column of the record. It is an int that matches the name of t_dressBean's key,
        /// and linking the two is left to callers.
        /// </summary>
        public int t_dress_id
        {
            get { return m_t_dress_id; }
            set { m_t_dress_id = value; }
        }

        /// <summary>
        /// A null stream makes this a no-op. Otherwise all 26 reads run in order, and a read that
        /// throws leaves earlier fields already overwritten.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
		    if (dis != null)
            {
			        m_t_equip_id =  dis.ReadInt();
		            m_t_equip_type =  dis.ReadInt();
		            m_t_equip_stage =  dis.ReadInt();
		            m_t_default =  dis.ReadInt();
		            // t_show and t_perfect_num are both strings even though the second name
		            // suggests a number, so any numeric use has to parse them.
		            t_show = dis.ReadUTF();
		            t_perfect_num = dis.ReadUTF();
		            m_t_star =  dis.ReadInt();
		            m_t_superb =  dis.ReadInt();
		            // Six string columns in a row, from t_first_property through
		            // t_equip_profession. A swap between any of these would load without error but
		            // mislabel the data.
		            t_first_property = dis.ReadUTF();
		            t_perfect_property = dis.ReadUTF();
		            t_equip_suitsfulfll = dis.ReadUTF();
		            t_equip_fairykill = dis.ReadUTF();
		            t_equip_godkill = dis.ReadUTF();
		            t_equip_profession = dis.ReadUTF();
		            m_t_equip_evolve =  dis.ReadInt();
		            m_t_equip_level =  dis.ReadInt();
		            m_t_equip_part =  dis.ReadInt();
		            // t_equip_att and t_equip_ext_num are read as text on either side of the int
		            // t_equip_spc_num.
		            t_equip_att = dis.ReadUTF();
		            t_equip_ext_num = dis.ReadUTF();
		            m_t_equip_spc_num =  dis.ReadInt();
		            // Four more consecutive strings, ending with t_equip_ext_skl, come before the
		            // final two ints.
		            t_equip_ext_wet = dis.ReadUTF();
		            t_equip_ext_nor = dis.ReadUTF();
		            t_equip_ext_spc = dis.ReadUTF();
		            t_equip_ext_skl = dis.ReadUTF();
		            m_t_equip_group =  dis.ReadInt();
		            m_t_dress_id =  dis.ReadInt();
                }
        }
	
    }
}
