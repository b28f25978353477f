using System;
using Data.Containers;
/*
 * It's the description class file that is used to describe the xml file "expcave_loop" 
 * @Description expcave_loop
 * @Name t_expcave_loopBean
 * @Children  当前列表不包含父 和 子
 */
namespace Data.Beans
{
    /// <summary>
    /// One experience-cave loop record: four ints, with one string in fourth position.
    /// </summary>
    public class t_expcave_loopBean:BaseBin
    {
        public t_expcave_loopBean()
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
         * 时间
         */
        private int m_t_time;
        public int t_time
        {
            get { return m_t_time; }
            set { m_t_time = value; }
        }
        /**
         * Boss出击参数  起始刷boss时间|刷新时间间隔|boss刷新数量|终止刷boss时间
         */
        private int m_t_superBoss;
        public int t_superBoss
        {
            get { return m_t_superBoss; }
            set { m_t_superBoss = value; }
        }
        /**
         * 小怪刷新队列 r(X)表示此处原地沿队列顺序循环刷新X次
         */
        public String t_loop { get; set; }
        /**
         * 右脸任务刷新位置 0为不刷新
         */
        private int m_t_right;
        public int t_right
        {
            get { return m_t_right; }
            set { m_t_right = value; }
        }

        /// <summary>
        /// The string read must stay fourth. Moving it shifts t_right and the ints before it.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
		    if (dis != null)
            {
			        m_t_id =  dis.ReadInt();
		            m_t_time =  dis.ReadInt();
		            m_t_superBoss =  dis.ReadInt();
		            // t_loop keeps its repeat notation as text, and no expansion of r(X) happens
		            // in this class.
		            t_loop = dis.ReadUTF();
		            m_t_right =  dis.ReadInt();
                }
        }
	
    }
}
