using System;
using Data.Containers;
/*
 * It's the description class file that is used to describe the xml file "dynamic_award" 
 * @Description dynamic_award
 * @Name t_dynamic_awardBean
 * @Children  当前列表不包含父 和 子
 */
namespace Data.Beans
{
    /// <summary>
    /// A two-value record: an int key and one reward string.
    /// </summary>
    public class t_dynamic_awardBean:BaseBin
    {
        public t_dynamic_awardBean()
        {
        }
        /**
         * 动态id
         */
        private int m_t_dynamic;
        public int t_dynamic
        {
            get { return m_t_dynamic; }
            set { m_t_dynamic = value; }
        }
        /**
         * 奖励
         * array 派系大奖
==array宝箱小奖
         */
        public String t_award { get; set; }

        public void LoadData(DataInputStream dis)
        {
		    if (dis != null)
            {
			        m_t_dynamic =  dis.ReadInt();
		            // Both reward groups stay in this one string. Nothing splits them here.
		            t_award = dis.ReadUTF();
                }
        }
	
    }
}
