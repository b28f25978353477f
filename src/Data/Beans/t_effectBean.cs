/*
 * Holds one record of the effect table, filled from a binary stream. LoadData reads two ints,
 * three strings and four ints in declaration order. The offset, attach point and resource name
 * stay as raw strings for the calling code to parse or look up.
 */
using System;
using Data.Containers;
/*
 * It's the description class file that is used to describe the xml file "effect" 
 * @Description effect
 * @Name t_effectBean
 * @Children  当前列表不包含父 和 子
 */
namespace Data.Beans
{
    public class t_effectBean:BaseBin
    {
        public t_effectBean()
        {
        }
        /**
         * 特效ID
         */
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        /**
         * 删除时间
         */
        private int m_t_time;
        public int t_time
        {
            get { return m_t_time; }
            set { m_t_time = value; }
        }
        /**
         * 偏移量
         */
        public String t_offset { get; set; }
        /**
         * 挂点
         */
        public String t_point { get; set; }
        /**
         * 资源名字
         */
        public String t_resource { get; set; }
        /**
         * 1的时候表示先指向挂点，挂点不为空的时候会先指向挂点，因为有一些对象，挂点没有，因为他会飞来飞去。需要包含的地方才用
         */
        private int m_t_first;
        public int t_first
        {
            get { return m_t_first; }
            set { m_t_first = value; }
        }
        /**
         * 技能界面显示需要放大的情况
         */
        private int m_t_uiskill_zoom;
        public int t_uiskill_zoom
        {
            get { return m_t_uiskill_zoom; }
            set { m_t_uiskill_zoom = value; }
        }
        /**
         * 当父物体应用的时候缩放，设置特效的缩放默认值
         */
        private int m_t_zoom;
        /// <summary>
        /// The default scale is stored as an int, so any fractional scale has to be encoded by the
        /// code that reads it.
        /// </summary>
        public int t_zoom
        {
            get { return m_t_zoom; }
            set { m_t_zoom = value; }
        }
        /**
         * 细节模式下，忽略特效， 2忽略，0不
         */
        private int m_t_ingore_showmode;
        public int t_ingore_showmode
        {
            get { return m_t_ingore_showmode; }
            set { m_t_ingore_showmode = value; }
        }

        /// <summary>
        /// A null stream leaves every field at its default, and otherwise all nine values are read.
        /// The two runs of ints on either side of the strings make the string reads the natural
        /// anchor when checking the layout.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
		    if (dis != null)
            {
			        m_t_id =  dis.ReadInt();
		            m_t_time =  dis.ReadInt();
		            // t_offset, t_point and t_resource are read as text. The offset is not split
		            // into numbers here.
		            t_offset = dis.ReadUTF();
		            t_point = dis.ReadUTF();
		            t_resource = dis.ReadUTF();
		            m_t_first =  dis.ReadInt();
		            m_t_uiskill_zoom =  dis.ReadInt();
		            m_t_zoom =  dis.ReadInt();
		            m_t_ingore_showmode =  dis.ReadInt();
                }
        }
	
    }
}
