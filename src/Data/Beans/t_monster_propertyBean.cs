/*
 * Holds one level's monster combat stats and fills them from a binary stream. The record is keyed
 * by the string t_level rather than an integer id. Most stats are ints, but max HP and experience
 * are longs read with ReadLong. Integer values go directly into backing fields, the key goes
 * through its auto-property, and no value is range-checked or scaled.
 */
using Data.Containers;
using Data.Conditions;
using Data.Codes;
using Tool;



namespace Data.Beans
{
    /// <summary>
    /// Each instance is one stats row. Because the key is text, lookups by level must compare
    /// strings rather than integers.
    /// </summary>
    public class t_monster_propertyBean : BaseBin
    {
        //等级ID 
        public string t_level { get; set; }

        //坚韧等级 
        private int m_t_stoic;
        public int t_stoic
        {
            get { return m_t_stoic; }
            set { this.m_t_stoic = value; }
        }

        //生命上限  
        private long m_t_maxhp;
        /// <summary>
        /// Declared long rather than int, so it can hold values above int.MaxValue (2147483647). It
        /// must stay paired with ReadLong in LoadData.
        /// </summary>
        public long t_maxhp
        {
            get { return m_t_maxhp; }
            set { this.m_t_maxhp = value; }
        }

        //攻击力  
        private int m_t_attack;
        public int t_attack
        {
            get { return m_t_attack; }
            set { this.m_t_attack = value; }
        }

        //防御力  
        private int m_t_def;
        public int t_def
        {
            get { return m_t_def; }
            set { this.m_t_def = value; }
        }

        //破甲减伤 
        private int m_t_sunder;
        public int t_sunder
        {
            get { return m_t_sunder; }
            set { this.m_t_sunder = value; }
        }

        //命中等级 
        private int m_t_hit;
        public int t_hit
        {
            get { return m_t_hit; }
            set { this.m_t_hit = value; }
        }

        //闪避等级 
        private int m_t_dodage;
        /// <summary>
        /// The property names use this spelling as they stand, so renaming one changes the public
        /// API for any code that uses it.
        /// </summary>
        public int t_dodage
        {
            get { return m_t_dodage; }
            set { this.m_t_dodage = value; }
        }

        //暴击等级 
        private int m_t_crit;
        public int t_crit
        {
            get { return m_t_crit; }
            set { this.m_t_crit = value; }
        }

        //反暴击等级 
        private int m_t_crit_oppose;
        public int t_crit_oppose
        {
            get { return m_t_crit_oppose; }
            set { this.m_t_crit_oppose = value; }
        }

        //体质 
        private int m_t_health;
        public int t_health
        {
            get { return m_t_health; }
            set { this.m_t_health = value; }
        }

        //攻击五行等级 
        private int m_t_fiveElem_attack;
        public int t_fiveElem_attack
        {
            get { return m_t_fiveElem_attack; }
            set { this.m_t_fiveElem_attack = value; }
        }

        //防御五行等级 
        private int m_t_fiveElem_def;
        public int t_fiveElem_def
        {
            get { return m_t_fiveElem_def; }
            set { this.m_t_fiveElem_def = value; }
        }

        //暴击伤害增加 
        private int m_t_critdamage;
        public int t_critdamage
        {
            get { return m_t_critdamage; }
            set { this.m_t_critdamage = value; }
        }

        //暴击几率 
        private int m_t_critical_rate;
        /// <summary>
        /// The rate stats from here on are stored as raw integers, with no conversion to fractions
        /// or percentages in this class.
        /// </summary>
        public int t_critical_rate
        {
            get { return m_t_critical_rate; }
            set { this.m_t_critical_rate = value; }
        }

        //暴击抗性 
        private int m_t_critical_oppose;
        public int t_critical_oppose
        {
            get { return m_t_critical_oppose; }
            set { this.m_t_critical_oppose = value; }
        }

        //命中几率 
        private int m_t_hit_rate;
        public int t_hit_rate
        {
            get { return m_t_hit_rate; }
            set { this.m_t_hit_rate = value; }
        }

        //闪避几率 
        private int m_t_dodage_rate;
        public int t_dodage_rate
        {
            get { return m_t_dodage_rate; }
            set { this.m_t_dodage_rate = value; }
        }

        //影响伤害变化量 
        private int m_t_damagerate_add;
        /// <summary>
        /// This field and t_damagerate_decrease share the same note, but they are separate columns
        /// read in sequence, add before decrease.
        /// </summary>
        public int t_damagerate_add
        {
            get { return m_t_damagerate_add; }
            set { this.m_t_damagerate_add = value; }
        }

        //影响伤害变化量 
        private int m_t_damagerate_decrease;
        public int t_damagerate_decrease
        {
            get { return m_t_damagerate_decrease; }
            set { this.m_t_damagerate_decrease = value; }
        }

        //格挡 
        private int m_t_block;
        public int t_block
        {
            get { return m_t_block; }
            set { this.m_t_block = value; }
        }

        //破格几率 
        private int m_t_block_oppose_rate;
        public int t_block_oppose_rate
        {
            get { return m_t_block_oppose_rate; }
            set { this.m_t_block_oppose_rate = value; }
        }

        //格挡几率 
        private int m_t_block_rate;
        public int t_block_rate
        {
            get { return m_t_block_rate; }
            set { this.m_t_block_rate = value; }
        }

        //动作速度  
        private int m_t_speed;
        public int t_speed
        {
            get { return m_t_speed; }
            set { this.m_t_speed = value; }
        }

        //经验值 
        private long m_t_experience_value;
        /// <summary>
        /// Long, like t_maxhp. It is read last, with ReadLong.
        /// </summary>
        public long t_experience_value
        {
            get { return m_t_experience_value; }
            set { this.m_t_experience_value = value; }
        }
        

        /// <summary>
        /// Reads the string key first, then the stats in declaration order. Each reader call must
        /// match the column's stored type, or every following field is misaligned. If dis is null,
        /// nothing changes.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
	        if (dis != null) {
                this.t_level= dis.ReadUTF();

                this.m_t_stoic= dis.ReadInt();

                // ReadLong, not ReadInt; switching the call would change how much of the stream
                // this column consumes.
                this.m_t_maxhp= dis.ReadLong();

                this.m_t_attack= dis.ReadInt();

                this.m_t_def= dis.ReadInt();

                this.m_t_sunder= dis.ReadInt();

                this.m_t_hit= dis.ReadInt();

                this.m_t_dodage= dis.ReadInt();

                this.m_t_crit= dis.ReadInt();

                this.m_t_crit_oppose= dis.ReadInt();

                this.m_t_health= dis.ReadInt();

                this.m_t_fiveElem_attack= dis.ReadInt();

                this.m_t_fiveElem_def= dis.ReadInt();

                this.m_t_critdamage= dis.ReadInt();

                this.m_t_critical_rate= dis.ReadInt();

                this.m_t_critical_oppose= dis.ReadInt();

                this.m_t_hit_rate= dis.ReadInt();

                this.m_t_dodage_rate= dis.ReadInt();

                this.m_t_damagerate_add= dis.ReadInt();

                this.m_t_damagerate_decrease= dis.ReadInt();

                this.m_t_block= dis.ReadInt();

                this.m_t_block_oppose_rate= dis.ReadInt();

                this.m_t_block_rate= dis.ReadInt();

                this.m_t_speed= dis.ReadInt();

                // This is the last column, read as a long to match the field's type.
                this.m_t_experience_value= dis.ReadLong();
	        }
	
        }
    }
}
