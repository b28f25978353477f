using Data.Containers;
/*
 * It's the description class file that is used to describe the xml file "expcave_layer" 
 * @Description expcave_layer
 * @Name t_expcave_layerBean
 * @Children  当前列表不包含父 和 子
 */
namespace Data.Beans
{
    /// <summary>
    /// Pairs a layer number with a map id, as two ints with the id read first.
    /// </summary>
    public class t_expcave_layerBean:BaseBin
    {
        public t_expcave_layerBean()
        {
        }
        /**
         * 层数
         */
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        /**
         * 经验地图
         */
        private int m_t_expCave_map;
        public int t_expCave_map
        {
            get { return m_t_expCave_map; }
            set { m_t_expCave_map = value; }
        }

        public void LoadData(DataInputStream dis)
        {
		    // With a null stream both fields keep their previous values.
		    if (dis != null)
            {
			        m_t_id =  dis.ReadInt();
		            m_t_expCave_map =  dis.ReadInt();
                }
        }
	
    }
}
