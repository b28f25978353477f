/*
 * Holds one record of eight config values that LoadData reads from a DataInputStream. Six are ints
 * kept in private backing fields behind public properties, and two are auto-property strings.
 */
namespace Data.Beans
{
    public class t_xianhuaBean : Data.Containers.BaseBin
    {

        /// <summary>
        /// 编号
        /// </summary>
        private int m_t_id;
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }
        /// <summary>
        /// 道具名称
        /// </summary>
        public string t_name { get; set; }
        /// <summary>
        /// 人气
        /// </summary>
        private int m_t_renqi;
        public int t_renqi { get { return m_t_renqi; } set { m_t_renqi = value; } }
        /// <summary>
        /// 亲密度
        /// </summary>
        private int m_t_qinmidu;
        public int t_qinmidu { get { return m_t_qinmidu; } set { m_t_qinmidu = value; } }
        /// <summary>
        /// buff
        /// </summary>
        private int m_t_buff;
        public int t_buff { get { return m_t_buff; } set { m_t_buff = value; } }
        /// <summary>
        /// 特效
        /// </summary>
        public string t_texiao { get; set; }
        /// <summary>
        /// 跑马灯
        /// </summary>
        private int m_t_paomadeng;
        public int t_paomadeng { get { return m_t_paomadeng; } set { m_t_paomadeng = value; } }
        /// <summary>
        /// 类型
        /// </summary>
        private int m_t_type;
        public int t_type { get { return m_t_type; } set { m_t_type = value; } }

        public void LoadData(DataInputStream dis)
        {
            // With a null stream nothing is read, so ints stay 0 and strings stay null.
            if (dis != null)
            {
                // Reads in stored order: the ID int, the name string, three ints, the effect
                // string, then two ints. Inserting or reordering a read here shifts every field
                // after it.
                this.m_t_id = dis.ReadInt();
                this.t_name = dis.ReadUTF();
                this.m_t_renqi = dis.ReadInt();
                this.m_t_qinmidu = dis.ReadInt();
                this.m_t_buff = dis.ReadInt();
                this.t_texiao = dis.ReadUTF();
                this.m_t_paomadeng = dis.ReadInt();
                this.m_t_type = dis.ReadInt();

            }
        }
    }
}
