/*
 * Holds one record that LoadData reads from a stream: an int, a string, then another int.
 */
namespace Data.Beans
{
    public class t_winning_streakBean : Data.Containers.BaseBin
    {

        /// <summary>
        /// 连胜条件
        /// </summary>
        private int m_t_streak;
        public int t_streak { get { return m_t_streak; } set { m_t_streak = value; } }
        /// <summary>
        /// 奖励
        /// </summary>
        public string t_reward { get; set; }
        /// <summary>
        /// buff卡次数
        /// </summary>
        private int m_t_buff_times;
        public int t_buff_times { get { return m_t_buff_times; } set { m_t_buff_times = value; } }

        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                // The int, string, int order must match the stored layout. With a null stream, all
                // three fields keep their defaults.
                this.m_t_streak = dis.ReadInt();
                this.t_reward = dis.ReadUTF();
                this.m_t_buff_times = dis.ReadInt();

            }
        }
    }
}
