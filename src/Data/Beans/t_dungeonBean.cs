/*
 * Holds one record of the dungeon table, filled by LoadData from a binary stream. LoadData reads
 * 74 values one after another, alternating ReadInt and ReadUTF exactly in the order the columns
 * are declared. That sequence of ints and strings is the record layout. Integer columns go into
 * private backing fields and string columns into auto-properties. Many string columns, such as
 * rewards, scoring rules, coordinates and parameters, stay as raw text. Nothing in this class
 * parses them, so every consumer has to interpret the formats noted in the column comments.
 */
using System;
using Data.Containers;
/*
 * It's the description class file that is used to describe the xml file "dungeon" 
 * @Description dungeon
 * @Name t_dungeonBean
 * @Children  当前列表不包含父 和 子
 */
namespace Data.Beans
{
    /// <summary>
    /// The class is a plain data holder. Each setter just stores its value with no range check, so
    /// values assigned after LoadData replace what was read.
    /// </summary>
    public class t_dungeonBean:BaseBin
    {
        public t_dungeonBean()
        {
        }
        /**
         * 副本ID
         */
        private int m_t_id;
        /// <summary>
        /// First int of every record. LoadData writes it into m_t_id before anything else, so it is
        /// set even when a later read throws.
        /// </summary>
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }
        /**
         * 副本名字
         */
        public String t_name { get; set; }
        /**
         * 副本类型
         */
        private int m_t_type;
        public int t_type
        {
            get { return m_t_type; }
            set { m_t_type = value; }
        }
        /**
         * 地图
         */
        public String t_map { get; set; }
        /**
         * 场景等级
         */
        private int m_t_scene_level;
        public int t_scene_level
        {
            get { return m_t_scene_level; }
            set { m_t_scene_level = value; }
        }
        /**
         * 怪物地图
         */
        public String t_monster_map { get; set; }
        /**
         * 人数限制
         */
        private int m_t_max_num;
        /// <summary>
        /// Nothing here ties this value to t_min_num, and neither value is checked against the
        /// other when loaded.
        /// </summary>
        public int t_max_num
        {
            get { return m_t_max_num; }
            set { m_t_max_num = value; }
        }
        /**
         * 是否显示拾取按钮
         */
        private int m_t_pick_up;
        public int t_pick_up
        {
            get { return m_t_pick_up; }
            set { m_t_pick_up = value; }
        }
        /**
         * 副本结束类型
         */
        private int m_t_end;
        public int t_end
        {
            get { return m_t_end; }
            set { m_t_end = value; }
        }
        /**
         * 副本结束条件
         */
        public String t_end_params { get; set; }
        /**
         * 副本难度倒计时(秒)
         */
        private int m_t_live_time;
        /// <summary>
        /// Stored as whatever int the record holds. The seconds unit comes only from the column
        /// comment; no conversion happens in this class.
        /// </summary>
        public int t_live_time
        {
            get { return m_t_live_time; }
            set { m_t_live_time = value; }
        }
        /**
         * 通关奖励
         * 类型1：固定奖励
 物品ID(用逗号分割)
==array==
数量1(用逗号分割)
==array==
数量2(用逗号分割)
类型2：二选一
物品ID(用逗号分割)
==array==
物品ID(用逗号分割)
==array==
数量1(用逗号分割)
==array==
数量2(用逗号分割)
类型3：随机
物品ID(用逗号分割)
排列数
数量1(用逗号分割)
==array==
数量2(用逗号分割)
排列数
==array==split:|
         */
        public String t_pass_reward { get; set; }
        /**
         * 评级标准
         */
        private int m_t_star_need;
        public int t_star_need
        {
            get { return m_t_star_need; }
            set { m_t_star_need = value; }
        }
        /**
         * 通关难度评级
         */
        public String t_star_level { get; set; }
        /**
         * 0星奖励
         */
        public String t_0star_reward { get; set; }
        /**
         * 1星奖励
         */
        public String t_1star_reward { get; set; }
        /**
         * 2星奖励
         */
        public String t_2star_reward { get; set; }
        /**
         * 3星奖励
         */
        public String t_3star_reward { get; set; }
        /**
         * 副本奖励
         */
        public String t_reward { get; set; }
        /**
         * 到计时结束，剩余时间
         */
        private int m_t_end_time;
        public int t_end_time
        {
            get { return m_t_end_time; }
            set { m_t_end_time = value; }
        }
        /**
         * 倒计时结算
         */
        private int m_t_calculate_show;
        public int t_calculate_show
        {
            get { return m_t_calculate_show; }
            set { m_t_calculate_show = value; }
        }
        /**
         * 流程图倒计时结算
         */
        private int m_t_calculate_screen;
        public int t_calculate_screen
        {
            get { return m_t_calculate_screen; }
            set { m_t_calculate_screen = value; }
        }
        /**
         * 副本死亡复活倒计时
         */
        private int m_t_dead_time;
        public int t_dead_time
        {
            get { return m_t_dead_time; }
            set { m_t_dead_time = value; }
        }
        /**
         * 最低出战等级
         */
        private int m_t_player_level;
        /// <summary>
        /// Read from the same stream slot on every load. A value of 0 stays 0 with no fallback or
        /// default substitution.
        /// </summary>
        public int t_player_level
        {
            get { return m_t_player_level; }
            set { m_t_player_level = value; }
        }
        /**
         * 暂定最低人数
         */
        private int m_t_min_num;
        /// <summary>
        /// Loaded well after t_max_num. The two can disagree, because LoadData copies both without
        /// comparing them.
        /// </summary>
        public int t_min_num
        {
            get { return m_t_min_num; }
            set { m_t_min_num = value; }
        }
        /**
         * 是否可以暂停时间
         */
        public String t_buffer_pause { get; set; }
        /**
         * 提前开启时间
         */
        private int m_t_preopen_time;
        public int t_preopen_time
        {
            get { return m_t_preopen_time; }
            set { m_t_preopen_time = value; }
        }
        /**
         * 是否可以扫荡
         */
        private int m_t_can_sweep;
        /// <summary>
        /// Kept as an int rather than a bool, so callers compare it with numbers; any non-zero
        /// meaning is decided outside this class.
        /// </summary>
        public int t_can_sweep
        {
            get { return m_t_can_sweep; }
            set { m_t_can_sweep = value; }
        }
        /**
         * 扫荡花费钻石数量
         */
        private int m_t_sweep_cost;
        /// <summary>
        /// Sits between t_can_sweep and t_reward_id in the read order. Moving it changes which int
        /// each of those three receives.
        /// </summary>
        public int t_sweep_cost
        {
            get { return m_t_sweep_cost; }
            set { m_t_sweep_cost = value; }
        }
        /**
         * 掉落固定id
         */
        private int m_t_reward_id;
        public int t_reward_id
        {
            get { return m_t_reward_id; }
            set { m_t_reward_id = value; }
        }
        /**
         * 扫荡回合数
         */
        public String t_floor_num { get; set; }
        /**
         * 扫荡花费金钱
         */
        public String t_sweep_money { get; set; }
        /**
         * 扫荡掉落
         */
        public String t_sweep_reward { get; set; }
        /**
         * 一次性玩法星级总数
         */
        private int m_t_star_sum;
        public int t_star_sum
        {
            get { return m_t_star_sum; }
            set { m_t_star_sum = value; }
        }
        /**
         * 刷新结束时间
         */
        private int m_t_refresh_time;
        public int t_refresh_time
        {
            get { return m_t_refresh_time; }
            set { m_t_refresh_time = value; }
        }
        /**
         * 开启后结束前，收集物坐标点规则
         */
        public String t_renew_point { get; set; }
        /**
         * 开启收集物ID
         */
        private int m_t_collection_id;
        public int t_collection_id
        {
            get { return m_t_collection_id; }
            set { m_t_collection_id = value; }
        }
        /**
         * 砍怪收集品加成
         */
        private int m_t_collection_addition;
        public int t_collection_addition
        {
            get { return m_t_collection_addition; }
            set { m_t_collection_addition = value; }
        }
        /**
         * 排名区间
         */
        public String t_sort_range { get; set; }
        /**
         * 扣分标准
         */
        public String t_deduct { get; set; }
        /**
         * BOSS ID
         */
        public String t_boss { get; set; }
        /**
         * 第一个阶段时长
         */
        private int m_t_state1_time;
        public int t_state1_time
        {
            get { return m_t_state1_time; }
            set { m_t_state1_time = value; }
        }
        /**
         * 第一个阶段切换结束条件
         */
        private int m_t_state2_time;
        public int t_state2_time
        {
            get { return m_t_state2_time; }
            set { m_t_state2_time = value; }
        }
        /**
         * 刷新间隔时间
         */
        private int m_t_time_interval;
        public int t_time_interval
        {
            get { return m_t_time_interval; }
            set { m_t_time_interval = value; }
        }
        /**
         * 抢占奖励
         */
        public String t_win_reward { get; set; }
        /**
         * 失败奖励
         */
        public String t_defeat_reward { get; set; }
        /**
         * 市长奖励
         */
        private int m_t_mayor_reward;
        public int t_mayor_reward
        {
            get { return m_t_mayor_reward; }
            set { m_t_mayor_reward = value; }
        }
        /**
         * 守营奖励
         */
        public String t_leader_reward { get; set; }
        /**
         * 占领旗帜ID
         */
        private int m_t_flag_id;
        public int t_flag_id
        {
            get { return m_t_flag_id; }
            set { m_t_flag_id = value; }
        }
        /**
         * 占旗护旗坐标
         */
        public String t_flag_place { get; set; }
        /**
         * 市长ID
         */
        private int m_t_flag_master;
        public int t_flag_master
        {
            get { return m_t_flag_master; }
            set { m_t_flag_master = value; }
        }
        /**
         * 市长坐标
         */
        public String t_master_place { get; set; }
        /**
         * 复活规则
         */
        public String t_revive { get; set; }
        /**
         * 玩家关闭时是否出桥
         */
        private int m_t_show_exitbutton;
        public int t_show_exitbutton
        {
            get { return m_t_show_exitbutton; }
            set { m_t_show_exitbutton = value; }
        }
        /**
         * 描述
         */
        public String t_describe { get; set; }
        /**
         * 名字类型
         */
        public String t_title { get; set; }
        /**
         * 是否战斗播放光效
         */
        private int m_t_show_rate;
        public int t_show_rate
        {
            get { return m_t_show_rate; }
            set { m_t_show_rate = value; }
        }
        /**
         * 怪物刷出工位坐标
         */
        public String t_npc_spawer { get; set; }
        /**
         * 复活规则
         */
        public String t_revive_rule { get; set; }
        /**
         * 当最后一个人从副本退出后在场景存在的时间，0表示永久不销毁。
         */
        private int m_t_nobody_destroy;
        /// <summary>
        /// The existing comment gives 0 its special meaning. LoadData stores the number unchanged,
        /// so honouring that rule is left to the code that reads it.
        /// </summary>
        public int t_nobody_destroy
        {
            get { return m_t_nobody_destroy; }
            set { m_t_nobody_destroy = value; }
        }
        /**
         * 玩家进入离线活动后AI执行
         */
        private int m_t_outline_ai;
        public int t_outline_ai
        {
            get { return m_t_outline_ai; }
            set { m_t_outline_ai = value; }
        }
        /**
         * 玩家离线后驻守时间（单位秒）
         */
        private int m_t_outline_time;
        /// <summary>
        /// Read directly after t_outline_ai. Both are ints, so mixing up their order would not
        /// fail; it would quietly swap the two values.
        /// </summary>
        public int t_outline_time
        {
            get { return m_t_outline_time; }
            set { m_t_outline_time = value; }
        }
        /**
         * 副本奖励展示
         */
        public String t_rewards_show { get; set; }
        /**
         * 跨服多少天开启副本
         */
        private int m_t_stride_day;
        /// <summary>
        /// Read right after t_rewards_show and before t_close_pr. As with all int columns, the
        /// value is taken as stored, with no lower bound.
        /// </summary>
        public int t_stride_day
        {
            get { return m_t_stride_day; }
            set { m_t_stride_day = value; }
        }
        /**
         * 是否出现在活动预告界面里
         */
        private int m_t_close_pr;
        public int t_close_pr
        {
            get { return m_t_close_pr; }
            set { m_t_close_pr = value; }
        }
        /**
         * 副本参数，根据activity的玩法对应的时间处理逻辑做相应的数据处理
         */
        public String t_dungeon_parameter { get; set; }
        /**
         * 副本杂兵计分
         */
        public String t_sludge_points { get; set; }
        /**
         * 副本精英计分
         */
        public String t_elite_points { get; set; }
        /**
         * 副本boss计分
         */
        public String t_boss_points { get; set; }
        /**
         * 副本玩家计分
         */
        public String t_player_points { get; set; }
        /**
         * 助攻伤害计分
         */
        private int m_t_assist_points;
        /// <summary>
        /// The only integer among the scoring columns. It comes after four string score fields and
        /// before the three trailing string columns.
        /// </summary>
        public int t_assist_points
        {
            get { return m_t_assist_points; }
            set { m_t_assist_points = value; }
        }
        /**
         * 副本区域划分传入playmaker
         */
        public String t_position_area { get; set; }
        /**
         * 颜色标志传入playmaker
         */
        public String t_position_sign { get; set; }
        /**
         * 波次数量
         */
        public String t_wave_number { get; set; }

        /// <summary>
        /// If any read throws partway, the fields already assigned keep their new values and the
        /// rest keep their old ones, because nothing here catches or rolls back. A null stream
        /// skips every read and leaves the object unchanged.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
		    if (dis != null)
            {
			        m_t_id =  dis.ReadInt();
		            t_name = dis.ReadUTF();
		            m_t_type =  dis.ReadInt();
		            t_map = dis.ReadUTF();
		            m_t_scene_level =  dis.ReadInt();
		            t_monster_map = dis.ReadUTF();
		            m_t_max_num =  dis.ReadInt();
		            m_t_pick_up =  dis.ReadInt();
		            m_t_end =  dis.ReadInt();
		            t_end_params = dis.ReadUTF();
		            m_t_live_time =  dis.ReadInt();
		            // t_pass_reward is stored as one string. The reward types, the ==array==
		            // blocks and the | separator described on its property are not interpreted
		            // here.
		            t_pass_reward = dis.ReadUTF();
		            m_t_star_need =  dis.ReadInt();
		            t_star_level = dis.ReadUTF();
		            // The five reward strings, t_0star_reward through t_3star_reward and then
		            // t_reward, are read back to back. Because all are strings, swapping two of
		            // these lines would raise no error and would only attach each reward to the
		            // wrong star count.
		            t_0star_reward = dis.ReadUTF();
		            t_1star_reward = dis.ReadUTF();
		            t_2star_reward = dis.ReadUTF();
		            t_3star_reward = dis.ReadUTF();
		            t_reward = dis.ReadUTF();
		            m_t_end_time =  dis.ReadInt();
		            m_t_calculate_show =  dis.ReadInt();
		            m_t_calculate_screen =  dis.ReadInt();
		            m_t_dead_time =  dis.ReadInt();
		            m_t_player_level =  dis.ReadInt();
		            m_t_min_num =  dis.ReadInt();
		            // t_buffer_pause is read as a string, not an int, so any yes/no check on it
		            // compares text.
		            t_buffer_pause = dis.ReadUTF();
		            m_t_preopen_time =  dis.ReadInt();
		            m_t_can_sweep =  dis.ReadInt();
		            m_t_sweep_cost =  dis.ReadInt();
		            m_t_reward_id =  dis.ReadInt();
		            // t_floor_num, t_sweep_money and t_sweep_reward are three consecutive string
		            // reads. Their relative order is the only thing that separates them in the
		            // stream.
		            t_floor_num = dis.ReadUTF();
		            t_sweep_money = dis.ReadUTF();
		            t_sweep_reward = dis.ReadUTF();
		            m_t_star_sum =  dis.ReadInt();
		            m_t_refresh_time =  dis.ReadInt();
		            t_renew_point = dis.ReadUTF();
		            m_t_collection_id =  dis.ReadInt();
		            m_t_collection_addition =  dis.ReadInt();
		            // t_sort_range, t_deduct and t_boss are all kept as text, including the boss
		            // column, which is not converted to a number.
		            t_sort_range = dis.ReadUTF();
		            t_deduct = dis.ReadUTF();
		            t_boss = dis.ReadUTF();
		            m_t_state1_time =  dis.ReadInt();
		            m_t_state2_time =  dis.ReadInt();
		            m_t_time_interval =  dis.ReadInt();
		            t_win_reward = dis.ReadUTF();
		            t_defeat_reward = dis.ReadUTF();
		            m_t_mayor_reward =  dis.ReadInt();
		            t_leader_reward = dis.ReadUTF();
		            m_t_flag_id =  dis.ReadInt();
		            t_flag_place = dis.ReadUTF();
		            m_t_flag_master =  dis.ReadInt();
		            t_master_place = dis.ReadUTF();
		            // t_revive is a separate column from t_revive_rule, which is read six values
		            // later. Both slots must stay in the sequence even if one is unused, or every
		            // later field shifts.
		            t_revive = dis.ReadUTF();
		            m_t_show_exitbutton =  dis.ReadInt();
		            t_describe = dis.ReadUTF();
		            t_title = dis.ReadUTF();
		            m_t_show_rate =  dis.ReadInt();
		            t_npc_spawer = dis.ReadUTF();
		            t_revive_rule = dis.ReadUTF();
		            // Starts a run of three ints: the nobody-destroy time, the offline AI flag and
		            // the offline hold time.
		            m_t_nobody_destroy =  dis.ReadInt();
		            m_t_outline_ai =  dis.ReadInt();
		            m_t_outline_time =  dis.ReadInt();
		            t_rewards_show = dis.ReadUTF();
		            m_t_stride_day =  dis.ReadInt();
		            m_t_close_pr =  dis.ReadInt();
		            // t_dungeon_parameter and the four point strings after it are stored raw. The
		            // column comment says the parameter is read according to the activity's play
		            // type, and that lookup is not done here.
		            t_dungeon_parameter = dis.ReadUTF();
		            t_sludge_points = dis.ReadUTF();
		            t_elite_points = dis.ReadUTF();
		            t_boss_points = dis.ReadUTF();
		            t_player_points = dis.ReadUTF();
		            m_t_assist_points =  dis.ReadInt();
		            t_position_area = dis.ReadUTF();
		            t_position_sign = dis.ReadUTF();
		            // This is the last value of the record. Code that reads several records from
		            // one stream depends on this being the final read.
		            t_wave_number = dis.ReadUTF();
                }
        }
	
    }
}
