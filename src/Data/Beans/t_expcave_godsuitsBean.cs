/*
 * Holds one level of the god suit table, filled from a binary stream. LoadData reads two ints and
 * then eight strings. t_next_id points to another record by id, and following that chain is left
 * to other code.
 */
using System;
using Data.Containers;
/*
 * It's the description class file that is used to describe the xml file "expcave_godsuits" 
 * @Description expcave_godsuits
 * @Name t_expcave_godsuitsBean
 * @Children  当前列表不包含父 和 子
 */
namespace Data.Beans
{
    public class t_expcave_godsuitsBean:BaseBin
    {
        public t_expcave_godsuitsBean()
        {
        }
        /**
         * Id
         */
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        /**
         * 下个套装等级Id
         */
        private int m_t_next_id;
        /// <summary>
        /// Stored as a plain int. Nothing here checks that the id exists or that the chain ends.
        /// </summary>
        public int t_next_id
        {
            get { return m_t_next_id; }
            set { m_t_next_id = value; }
        }
        /**
         * 激活需要道具
         * array
         */
        public String t_active_item { get; set; }
        /**
         * 属性ID
         */
        public String t_property { get; set; }
        /**
         * 2件套装Id
         * array
         */
        public String t_sets_2 { get; set; }
        /**
         * 2件套武装Id
         * array
         */
        public String t_sets_2Dress { get; set; }
        /**
         * 4件套加成属性ID
         * array
         */
        public String t_sets_4Property { get; set; }
        /**
         * 4件齐套技能加成
         */
        public String t_sets_4Skill { get; set; }
        /**
         * 4件套套装Id
         * array
         */
        public String t_sets_4Dress { get; set; }
        /**
         * 全神界装备时总属性加成
         * array
         */
        public String t_GodCase_limits { get; set; }

        /// <summary>
        /// Two int reads followed by eight string reads. Among the strings, only position separates
        /// the item, property, set and limit columns. A null stream does nothing.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
		    if (dis != null)
            {
			        m_t_id =  dis.ReadInt();
		            m_t_next_id =  dis.ReadInt();
		            t_active_item = dis.ReadUTF();
		            t_property = dis.ReadUTF();
		            t_sets_2 = dis.ReadUTF();
		            t_sets_2Dress = dis.ReadUTF();
		            t_sets_4Property = dis.ReadUTF();
		            t_sets_4Skill = dis.ReadUTF();
		            t_sets_4Dress = dis.ReadUTF();
		            t_GodCase_limits = dis.ReadUTF();
                }
        }
	
    }
}
