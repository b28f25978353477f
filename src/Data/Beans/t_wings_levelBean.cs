/*
 * Holds one record of config values that LoadData fills from a DataInputStream. Each int sits in a
 * private backing field behind a pass-through property, and each string is an auto-property. Any
 * of them can also be set by a caller through the public setters.
 */
namespace Data.Beans
{
    public class t_wings_levelBean : Data.Containers.BaseBin
    {

        /// <summary>
        /// 翅膀等级
        /// </summary>
        private int m_t_level;
        public int t_level { get { return m_t_level; } set { m_t_level = value; } }
        /// <summary>
        /// 本阶段对应外形ID
        /// </summary>
        private int m_t_skin_ID;
        public int t_skin_ID { get { return m_t_skin_ID; } set { m_t_skin_ID = value; } }
        /// <summary>
        /// 本级升级所需经验
        /// </summary>
        private int m_t_level_experience;
        public int t_level_experience { get { return m_t_level_experience; } set { m_t_level_experience = value; } }
        /// <summary>
        /// 本等级提供属性
        /// </summary>
        public string t_provide_property { get; set; }
        /// <summary>
        /// 带来技能
        /// </summary>
        public string t_skill { get; set; }
        /// <summary>
        /// 产出道具
        /// </summary>
        public string t_tool { get; set; }
        /// <summary>
        /// 下一等级ID
        /// </summary>
        private int m_t_nextLevel_id;
        public int t_nextLevel_id { get { return m_t_nextLevel_id; } set { m_t_nextLevel_id = value; } }
        /// <summary>
        /// 舞台之光
        /// </summary>
        public string t_stage_LED { get; set; }

        /// <summary>
        /// Reads in a fixed order: level, skin ID and experience as ints, then three strings, then
        /// the next-level ID as an int, then a final string. The order must match the byte layout
        /// exactly, or every later field comes from the wrong position.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            // A null stream reads nothing, so ints stay 0 and strings stay null.
            if (dis != null)
            {
                this.m_t_level = dis.ReadInt();
                this.m_t_skin_ID = dis.ReadInt();
                this.m_t_level_experience = dis.ReadInt();
                this.t_provide_property = dis.ReadUTF();
                this.t_skill = dis.ReadUTF();
                this.t_tool = dis.ReadUTF();
                this.m_t_nextLevel_id = dis.ReadInt();
                this.t_stage_LED = dis.ReadUTF();

            }
        }
    }
}
