/*
 * Holds one mount stage row: skin, skills, experience per stage, cultivation items, speed,
 * provided attributes and an effect. LoadData reads them in declaration order. The stage id and
 * next-stage id are both strings, so stages chain by text keys.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    public class t_mount_stageBean : BaseBin
    {
        //阶段ID 
        public string t_stage_id { get; set; }

        //坐骑皮肤ID 
        private int m_t_skin_ID;
        public int t_skin_ID
        {
            get { return m_t_skin_ID; }
            set { this.m_t_skin_ID = value; }
        }

        //坐骑技能&技能动作 
        public string t_mount_skill { get; set; }

        //单阶经验 
        private int m_t_stage_experience;
        public int t_stage_experience
        {
            get { return m_t_stage_experience; }
            set { this.m_t_stage_experience = value; }
        }

        //培养丹 
        public string t_mount_tool { get; set; }

        //下阶ID 
        public string t_nextStage_id { get; set; }

        //坐骑移动速度 
        private int m_t_speed;
        public int t_speed
        {
            get { return m_t_speed; }
            set { this.m_t_speed = value; }
        }

        //提供属性 
        public string t_property_provide { get; set; }

        //坐骑阶级特效 
        public string t_mountstage_LED { get; set; }
        

        /// <summary>
        /// Integer and string columns alternate, so each reader call must match the column's type.
        /// A null stream leaves every field unchanged.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                this.t_stage_id= dis.ReadUTF();

                this.m_t_skin_ID= dis.ReadInt();

                this.t_mount_skill= dis.ReadUTF();

                this.m_t_stage_experience= dis.ReadInt();

                this.t_mount_tool= dis.ReadUTF();

                this.t_nextStage_id= dis.ReadUTF();

                this.m_t_speed= dis.ReadInt();

                this.t_property_provide= dis.ReadUTF();

                this.t_mountstage_LED= dis.ReadUTF();
	        }
	
        }
    }
}
