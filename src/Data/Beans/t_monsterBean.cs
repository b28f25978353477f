/*
 * Holds one row of the monster configuration table and fills it from a binary stream. LoadData
 * reads each column in a fixed order: integers with ReadInt, text columns with ReadUTF. Integers
 * go straight into their m_ backing fields, and strings go through their auto-properties. The
 * getters and setters add no checks, so zero, negative or out-of-range values from the stream are
 * kept as they are. Text columns such as skills, warning range and buff data stay as raw strings
 * and are not parsed here.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    /// <summary>
    /// Each instance is one monster record. t_id is the first value read, and nothing in this class
    /// checks that it is unique or non-zero.
    /// </summary>
    public class t_monsterBean : BaseBin
    {
        //编号
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { this.m_t_id = value; }
        }

        //怪物等级类型
        private int m_t_monster_level_type;
        public int t_monster_level_type
        {
            get { return m_t_monster_level_type; }
            set { this.m_t_monster_level_type = value; }
        }

        //亲密度 
        private int m_t_qinmidu;
        public int t_qinmidu
        {
            get { return m_t_qinmidu; }
            set { this.m_t_qinmidu = value; }
        }

        //仇恨值 
        private int m_t_hatred;
        public int t_hatred
        {
            get { return m_t_hatred; }
            set { this.m_t_hatred = value; }
        }

        //怪物类型 
        private int m_t_type;
        public int t_type
        {
            get { return m_t_type; }
            set { this.m_t_type = value; }
        }

        /// <summary>
        /// A raw integer read sixth in the record, right after t_type, with no conversion.
        /// </summary>
        private int m_t_special_propertyid;
        public int t_special_propertyid
        {
            get { return m_t_special_propertyid; }
            set { this.m_t_special_propertyid = value; }
        }

        private int m_t_participator;
        public int t_participator
        {
            get { return m_t_participator; }
            set { this.m_t_participator = value; }
        }

        //怪物品质 
        private int m_t_category;
        public int t_category
        {
            get { return m_t_category; }
            set { this.m_t_category = value; }
        }

        //等级 
        private int m_t_level;
        public int t_level
        {
            get { return m_t_level; }
            set { this.m_t_level = value; }
        }

        /// <summary>
        /// String columns have no backing field, so they stay null on a new instance until LoadData
        /// assigns them.
        /// </summary>
        public string t_name { get; set; }

        public string t_head_atlas { get; set; }

        public string t_head { get; set; }

        public string t_resources_name { get; set; }

        public string t_resources_tidai { get; set; }

        private int m_t_scale;
        public int t_scale
        {
            get { return m_t_scale; }
            set { this.m_t_scale = value; }
        }

        //技能 
        public string t_skill { get; set; }

        //血条数量 
        private int m_t_life_number;
        public int t_life_number
        {
            get { return m_t_life_number; }
            set { this.m_t_life_number = value; }
        }

        //进度百分比 
        private int m_t_life_show;
        public int t_life_show
        {
            get { return m_t_life_show; }
            set { this.m_t_life_show = value; }
        }

        //set 伤害比 
        private int m_t_attack_per;
        public int t_attack_per
        {
            get { return m_t_attack_per; }
            set { this.m_t_attack_per = value; }
        }

        //set 血量 
        private int m_t_life_per;
        public int t_life_per
        {
            get { return m_t_life_per; }
            set { this.m_t_life_per = value; }
        }

        //set 经验 
        private int m_t_exp_per;
        public int t_exp_per
        {
            get { return m_t_exp_per; }
            set { this.m_t_exp_per = value; }
        }

        //警戒范围 
        public string t_warning_range { get; set; }

        //逃跑概率 
        private int m_t_escape_rate;
        public int t_escape_rate
        {
            get { return m_t_escape_rate; }
            set { this.m_t_escape_rate = value; }
        }

        //死亡特效 
        public string t_die_effect { get; set; }

        //经验值 
        private int m_t_experience_value;
        public int t_experience_value
        {
            get { return m_t_experience_value; }
            set { this.m_t_experience_value = value; }
        }

        //追击范围 
        private int m_t_pursue_range;
        public int t_pursue_range
        {
            get { return m_t_pursue_range; }
            set { this.m_t_pursue_range = value; }
        }

        //场景追击范围 
        private int m_t_scene_pursue_range;
        public int t_scene_pursue_range
        {
            get { return m_t_scene_pursue_range; }
            set { this.m_t_scene_pursue_range = value; }
        }

        //逃跑血量 
        private int m_t_escape_life;
        public int t_escape_life
        {
            get { return m_t_escape_life; }
            set { this.m_t_escape_life = value; }
        }

        //位移距离 
        private int m_t_displacement;
        public int t_displacement
        {
            get { return m_t_displacement; }
            set { this.m_t_displacement = value; }
        }

        //位移间隔 
        private int m_t_displacement_range;
        public int t_displacement_range
        {
            get { return m_t_displacement_range; }
            set { this.m_t_displacement_range = value; }
        }

        //AI巡逻范围修订类系数（10%，复杂巡逻）30%  数值为3000 
        private int m_t_ai_patrol_frequency;
        /// <summary>
        /// Kept as the raw integer. The note above pairs 30% with 3000, so on that scale 1500 would
        /// mean 15%. No scaling or range check is done in this class.
        /// </summary>
        public int t_ai_patrol_frequency
        {
            get { return m_t_ai_patrol_frequency; }
            set { this.m_t_ai_patrol_frequency = value; }
        }

        //AI逃跑范围修订类系数（10%，复杂逃跑）30%  数值为3000 
        private int m_t_ai_escape_frequency;
        /// <summary>
        /// Uses the same raw-integer storage and the same scale as the patrol coefficient above.
        /// </summary>
        public int t_ai_escape_frequency
        {
            get { return m_t_ai_escape_frequency; }
            set { this.m_t_ai_escape_frequency = value; }
        }

        //AI加血消息修订类系数（10%，定时加血）30%  数值为3000 
        private int m_t_ai_recovery_hp_frequence;
        public int t_ai_recovery_hp_frequence
        {
            get { return m_t_ai_recovery_hp_frequence; }
            set { this.m_t_ai_recovery_hp_frequence = value; }
        }

        //AI加血value（0，不加血；非0，加血） 
        private int m_t_ai_recovery_hp_value;
        /// <summary>
        /// The note separates only zero from non-zero. This class stores the integer unchanged, so
        /// that test is made by whoever reads the value.
        /// </summary>
        public int t_ai_recovery_hp_value
        {
            get { return m_t_ai_recovery_hp_value; }
            set { this.m_t_ai_recovery_hp_value = value; }
        }

        //尸体消失时间 
        private int m_t_corpse_disappear_time;
        public int t_corpse_disappear_time
        {
            get { return m_t_corpse_disappear_time; }
            set { this.m_t_corpse_disappear_time = value; }
        }

        //死亡动作 
        public string t_die_act { get; set; }

        //魔神归属，若配置，则是产生对应名称的怪物Buff，且该buff特殊，不可驱散，持续时间20s，标识是魔神归属人 
        public string t_ascription { get; set; }

        //1 物品 ,2=任务怪物,3=转换坐标消耗 
        private int m_t_droptype;
        /// <summary>
        /// Only 1, 2 and 3 are described, but the setter accepts any int, so other values pass
        /// through untouched.
        /// </summary>
        public int t_droptype
        {
            get { return m_t_droptype; }
            set { this.m_t_droptype = value; }
        }

        //阵营ID 
        private int m_t_camp;
        public int t_camp
        {
            get { return m_t_camp; }
            set { this.m_t_camp = value; }
        }

        //怪物特殊状态光环技能 
        private int m_t_effect;
        public int t_effect
        {
            get { return m_t_effect; }
            set { this.m_t_effect = value; }
        }

        //BUFF及属性 
        public string t_mod_pro { get; set; }

        //BOSS类型ID 
        private int m_t_boss_type;
        public int t_boss_type
        {
            get { return m_t_boss_type; }
            set { this.m_t_boss_type = value; }
        }

        //经验归属 
        private int m_t_experience_belong;
        public int t_experience_belong
        {
            get { return m_t_experience_belong; }
            set { this.m_t_experience_belong = value; }
        }

        //出生标记 
        public string t_born_sign { get; set; }

        //死亡标记 
        public string t_dead_sign { get; set; }
        

        /// <summary>
        /// Consumes one monster record from dis in column order. Each read advances the stream, so
        /// this sequence must match the writer's layout exactly. Adding, removing or reordering a
        /// read shifts every later field, and the rows after it are misread too. If dis is null the
        /// method returns without touching anything, so the fields keep their previous values, or 0
        /// and null on a fresh instance.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                // Writing to the backing fields bypasses the setters. Any logic later added to a
                // setter would not run during loading.
                this.m_t_id= dis.ReadInt();

                this.m_t_monster_level_type= dis.ReadInt();

                this.m_t_qinmidu= dis.ReadInt();

                this.m_t_hatred= dis.ReadInt();

                this.m_t_type= dis.ReadInt();

                this.m_t_special_propertyid= dis.ReadInt();

                this.m_t_participator= dis.ReadInt();

                this.m_t_category= dis.ReadInt();

                this.m_t_level= dis.ReadInt();

                // This is the first text column. From here integer and string columns are
                // interleaved, and using the wrong reader call misaligns the rest of the record.
                this.t_name= dis.ReadUTF();

                this.t_head_atlas= dis.ReadUTF();

                this.t_head= dis.ReadUTF();

                this.t_resources_name= dis.ReadUTF();

                this.t_resources_tidai= dis.ReadUTF();

                this.m_t_scale= dis.ReadInt();

                // t_skill is kept as one unparsed string, however many entries it encodes.
                this.t_skill= dis.ReadUTF();

                this.m_t_life_number= dis.ReadInt();

                this.m_t_life_show= dis.ReadInt();

                this.m_t_attack_per= dis.ReadInt();

                this.m_t_life_per= dis.ReadInt();

                this.m_t_exp_per= dis.ReadInt();

                // The warning range is a string even though the two pursue ranges below are
                // integers, so it must be read with ReadUTF.
                this.t_warning_range= dis.ReadUTF();

                this.m_t_escape_rate= dis.ReadInt();

                this.t_die_effect= dis.ReadUTF();

                this.m_t_experience_value= dis.ReadInt();

                this.m_t_pursue_range= dis.ReadInt();

                this.m_t_scene_pursue_range= dis.ReadInt();

                this.m_t_escape_life= dis.ReadInt();

                this.m_t_displacement= dis.ReadInt();

                this.m_t_displacement_range= dis.ReadInt();

                this.m_t_ai_patrol_frequency= dis.ReadInt();

                this.m_t_ai_escape_frequency= dis.ReadInt();

                this.m_t_ai_recovery_hp_frequence= dis.ReadInt();

                this.m_t_ai_recovery_hp_value= dis.ReadInt();

                this.m_t_corpse_disappear_time= dis.ReadInt();

                this.t_die_act= dis.ReadUTF();

                // The Buff behaviour described in the field note is not applied here; the value is
                // stored as plain text.
                this.t_ascription= dis.ReadUTF();

                this.m_t_droptype= dis.ReadInt();

                this.m_t_camp= dis.ReadInt();

                this.m_t_effect= dis.ReadInt();

                this.t_mod_pro= dis.ReadUTF();

                this.m_t_boss_type= dis.ReadInt();

                this.m_t_experience_belong= dis.ReadInt();

                this.t_born_sign= dis.ReadUTF();

                // This is the last column. Once it is read, the stream sits at whatever data
                // follows this record.
                this.t_dead_sign= dis.ReadUTF();
	        }
	
        }
    }
}
