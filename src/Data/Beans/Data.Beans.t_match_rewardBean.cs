/*
 * Holds a reward record read by LoadData: two ints, then a string and an int for victory, then a
 * string and an int for failure. The record has no t_id field; it starts with t_streak and t_rank.
 * A null stream leaves every field unchanged.
 */
namespace Data.Beans
{
	using Data.Containers;
	using Debugger;

	public class t_match_rewardBean : BaseBin
  {
    public int t_streak { set { m_t_streak = value; } get { return m_t_streak; } }
    private int m_t_streak;
    public int t_rank { set { m_t_rank = value; } get { return m_t_rank; } }
    private int m_t_rank;
    public string t_victory_reward { set; get; }
    public int t_victory_runebox { set { m_t_victory_runebox = value; } get { return m_t_victory_runebox; } }
    private int m_t_victory_runebox;
    public string t_fail_reward { set; get; }
    public int t_fail_runebox { set { m_t_fail_runebox = value; } get { return m_t_fail_runebox; } }
    private int m_t_fail_runebox;
    public t_match_rewardBean()
    {
      
    }

    public void LoadData(DataInputStream dis)
    {
      if (dis != null)
      {
    m_t_streak = dis.ReadInt();
    m_t_rank = dis.ReadInt();
    // The victory and fail pairs have the same string then int shape, so swapping the two pairs
    // would raise no error and would only exchange the outcomes.
    t_victory_reward = dis.ReadUTF();
    m_t_victory_runebox = dis.ReadInt();
    t_fail_reward = dis.ReadUTF();
    m_t_fail_runebox = dis.ReadInt();

      }
    }

  }
  
  
}
