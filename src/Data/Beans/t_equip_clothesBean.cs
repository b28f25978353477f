/*
 * Holds one record of the equip clothes table: five ints read in order by LoadData, covering an
 * id, an equipment id, a lower and upper level and a clothes id.
 */
using Data.Containers;
/*
 * It's the description class file that is used to describe the xml file "equip_clothes" 
 * @Description equip_clothes
 * @Name t_equip_clothesBean
 * @Children  当前列表不包含父 和 子
 */
namespace Data.Beans
{
    public class t_equip_clothesBean:BaseBin
    {
        public t_equip_clothesBean()
        {
        }
        /**
         * ID
         */
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        /**
         * 装备ID
         */
        private int m_t_equip;
        public int t_equip
        {
            get { return m_t_equip; }
            set { m_t_equip = value; }
        }
        /**
         * 武装等级下限
         */
        private int m_t_minlevel;
        /// <summary>
        /// LoadData copies both level bounds without checking that the lower one is not above the
        /// upper one.
        /// </summary>
        public int t_minlevel
        {
            get { return m_t_minlevel; }
            set { m_t_minlevel = value; }
        }
        /**
         * 武装等级上限
         */
        private int m_t_maxlevel;
        public int t_maxlevel
        {
            get { return m_t_maxlevel; }
            set { m_t_maxlevel = value; }
        }
        /**
         * 武装ID
         */
        private int m_t_clothesid;
        public int t_clothesid
        {
            get { return m_t_clothesid; }
            set { m_t_clothesid = value; }
        }

        /// <summary>
        /// Five ReadInt calls in a row. With no strings between them, any reordering loads silently
        /// into the wrong fields. A null stream leaves all five at 0.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
		    if (dis != null)
            {
			        m_t_id =  dis.ReadInt();
		            m_t_equip =  dis.ReadInt();
		            m_t_minlevel =  dis.ReadInt();
		            m_t_maxlevel =  dis.ReadInt();
		            m_t_clothesid =  dis.ReadInt();
                }
        }
	
    }
}
