/*
 * Holds one record of the dungeon method table, filled by LoadData from a binary stream. The
 * record has six ints, two strings, one int, two strings and a final int, read in that order.
 * Integer columns use private backing fields and string columns use auto-properties, with text
 * kept exactly as read.
 */
using System;
using Data.Containers;
/*
 * It's the description class file that is used to describe the xml file "dungeon_method" 
 * @Description dungeon_method
 * @Name t_dungeon_methodBean
 * @Children  当前列表不包含父 和 子
 */
namespace Data.Beans
{
    public class t_dungeon_methodBean:BaseBin
    {
        public t_dungeon_methodBean()
        {
        }
        /**
         * 副本方法id
         */
        private int m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        /**
         * 副本id
         */
        private int m_t_dungeon_type;
        public int t_dungeon_type
        {
            get { return m_t_dungeon_type; }
            set { m_t_dungeon_type = value; }
        }
        /**
         * 活动id
         */
        private int m_t_actvity_id;
        public int t_actvity_id
        {
            get { return m_t_actvity_id; }
            set { m_t_actvity_id = value; }
        }
        /**
         * 难度id
         */
        private int m_t_dungeon_id;
        public int t_dungeon_id
        {
            get { return m_t_dungeon_id; }
            set { m_t_dungeon_id = value; }
        }
        /**
         * 难度等级
         */
        private int m_t_level;
        public int t_level
        {
            get { return m_t_level; }
            set { m_t_level = value; }
        }
        /**
         * 显示刷怪器数量
         */
        private int m_t_spawer_show;
        public int t_spawer_show
        {
            get { return m_t_spawer_show; }
            set { m_t_spawer_show = value; }
        }
        /**
         * 描述文字
         */
        public String t_reward_present { get; set; }
        /**
         * 描述文字
         */
        public String t_describe { get; set; }
        /**
         * 奖励图片
         */
        private int m_t_guardian_id;
        public int t_guardian_id
        {
            get { return m_t_guardian_id; }
            set { m_t_guardian_id = value; }
        }
        /**
         * 通关排行榜图片
         */
        public String t_rank_pic { get; set; }
        /**
         * 通关排行榜模型
         */
        public String t_rank_pack { get; set; }
        /**
         * 玩法难度目标
         */
        private int m_t_play_target;
        public int t_play_target
        {
            get { return m_t_play_target; }
            set { m_t_play_target = value; }
        }

        /// <summary>
        /// Reads twelve values in declaration order. The layout must match the data exactly. A null
        /// stream does nothing, so the ints stay 0 and the strings stay null.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
		    if (dis != null)
            {
			        m_t_id =  dis.ReadInt();
		            m_t_dungeon_type =  dis.ReadInt();
		            m_t_actvity_id =  dis.ReadInt();
		            m_t_dungeon_id =  dis.ReadInt();
		            m_t_level =  dis.ReadInt();
		            m_t_spawer_show =  dis.ReadInt();
		            // t_reward_present and t_describe are adjacent string reads that share the
		            // same column comment. Only their position in the stream tells them apart.
		            t_reward_present = dis.ReadUTF();
		            t_describe = dis.ReadUTF();
		            // An int read between the two description strings and the two rank strings.
		            // Removing it would shift t_rank_pic onto the wrong value.
		            m_t_guardian_id =  dis.ReadInt();
		            t_rank_pic = dis.ReadUTF();
		            t_rank_pack = dis.ReadUTF();
		            m_t_play_target =  dis.ReadInt();
                }
        }
	
    }
}
