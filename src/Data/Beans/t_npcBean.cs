/*
 * Holds one NPC row: name, map, function id, models, scale, type, whether dialogue is shown, and
 * dialogue, button, function and sound configuration text. LoadData reads the fourteen columns in
 * declaration order. Integers go to backing fields and strings go through auto-properties. The
 * configuration strings are stored raw, with no parsing or validation.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    public class t_npcBean : BaseBin
    {
        //ID 
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { this.m_t_id = value; }
        }

        //npc名称 
        public string t_name { get; set; }

        //地图名称 
        public string t_map_name { get; set; }

        //npc功能类型 
        private int m_t_npc_funcid;
        public int t_npc_funcid
        {
            get { return m_t_npc_funcid; }
            set { this.m_t_npc_funcid = value; }
        }

        //npc特效动作 
        public string t_model { get; set; }

        //npc特效动作 
        public string t_model_temp { get; set; }

        //图片缩放 
        private int m_t_scale;
        public int t_scale
        {
            get { return m_t_scale; }
            set { this.m_t_scale = value; }
        }

        //npc类型 
        private int m_t_npc_type;
        public int t_npc_type
        {
            get { return m_t_npc_type; }
            set { this.m_t_npc_type = value; }
        }

        //是否显示对话 
        private int m_t_npc_diaPresent;
        /// <summary>
        /// The dialogue switch is a raw int. This class attaches no meaning to particular values.
        /// </summary>
        public int t_npc_diaPresent
        {
            get { return m_t_npc_diaPresent; }
            set { this.m_t_npc_diaPresent = value; }
        }

        //npc对话配置 
        public string t_npc_dialog { get; set; }

        //npc按钮配置 
        public string t_npc_button { get; set; }

        //npc功能配置 
        public string t_npc_function { get; set; }

        //npc声音脚本 
        public string t_npc_sound { get; set; }

        //NPC特效 
        private int m_t_effect;
        public int t_effect
        {
            get { return m_t_effect; }
            set { this.m_t_effect = value; }
        }
        

        /// <summary>
        /// Six int columns and eight string columns are interleaved. Each reader call must match
        /// its column's type and position, or the rest of the record and the records after it are
        /// misread. If dis is null, nothing is assigned.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                this.m_t_id= dis.ReadInt();

                this.t_name= dis.ReadUTF();

                this.t_map_name= dis.ReadUTF();

                this.m_t_npc_funcid= dis.ReadInt();

                this.t_model= dis.ReadUTF();

                this.t_model_temp= dis.ReadUTF();

                this.m_t_scale= dis.ReadInt();

                this.m_t_npc_type= dis.ReadInt();

                this.m_t_npc_diaPresent= dis.ReadInt();

                this.t_npc_dialog= dis.ReadUTF();

                this.t_npc_button= dis.ReadUTF();

                this.t_npc_function= dis.ReadUTF();

                this.t_npc_sound= dis.ReadUTF();

                this.m_t_effect= dis.ReadInt();
	        }
	
        }
    }
}
