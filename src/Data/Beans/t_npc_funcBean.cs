/*
 * Holds one NPC function row: a description, reward, button label, function type, parameter string
 * and special function type. LoadData reads the seven columns in declaration order. The parameter
 * text is stored as is, whatever format its type implies.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    public class t_npc_funcBean : BaseBin
    {
        //表id,从1开始。策划填入 
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { this.m_t_id = value; }
        }

        //功能说明 
        public string t_npc_func_des { get; set; }

        //奖励道具ID 
        public string t_reward { get; set; }

        //npc功能按钮名 
        public string t_npc_button { get; set; }

        //npc功能类型（0不需参数，1 docommit 无参功能 ，2,docommit带参功能） 
        private int m_t_npc_funcType;
        public int t_npc_funcType
        {
            get { return m_t_npc_funcType; }
            set { this.m_t_npc_funcType = value; }
        }

        //npc功能参数(type为0时为空，type为1时，填功能key,功能数量 type为2时，需要填下面functionCommitParam枚举中的参数) 
        public string t_npc_funcParams { get; set; }

        //npc特殊功能类型（1 远程UI界面） 
        private int m_t_npc_specialfuncType;
        public int t_npc_specialfuncType
        {
            get { return m_t_npc_specialfuncType; }
            set { this.m_t_npc_specialfuncType = value; }
        }
        

        /// <summary>
        /// Reads the columns in declaration order. A null stream leaves the fields unchanged.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                this.m_t_id= dis.ReadInt();

                this.t_npc_func_des= dis.ReadUTF();

                this.t_reward= dis.ReadUTF();

                this.t_npc_button= dis.ReadUTF();

                this.m_t_npc_funcType= dis.ReadInt();

                this.t_npc_funcParams= dis.ReadUTF();

                this.m_t_npc_specialfuncType= dis.ReadInt();
	        }
	
        }
    }
}
