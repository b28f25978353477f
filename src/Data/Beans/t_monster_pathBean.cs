/*
 * Holds one monster wave record: an id, a monster count, and two text columns that list monster
 * ids and spawn delays. LoadData reads these four values in declaration order and leaves both
 * lists as unparsed strings.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    public class t_monster_pathBean : BaseBin
    {
        //编号
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { this.m_t_id = value; }
        }

        //波次怪物数量 
        private int m_t_count;
        public int t_count
        {
            get { return m_t_count; }
            set { this.m_t_count = value; }
        }
        
        //波次怪物id组 
        public string t_monsters { get; set; }
        
        //波次怪物刷新延时组 
        public string t_delays { get; set; }
        

        /// <summary>
        /// Reads id, count, monster list and delay list in that order. A null stream leaves every
        /// field unchanged.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                this.m_t_id= dis.ReadInt();

                this.m_t_count= dis.ReadInt();

                this.t_monsters= dis.ReadUTF();

                this.t_delays= dis.ReadUTF();
	        }
	
        }
    }
}
