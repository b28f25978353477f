/*
 * Holds one gang-battle reward row: an int ID, a rank-range string and a reward string, read in
 * that order.
 */
namespace Data.Beans
{
public class t_gangbattle_rewardBean : Data.Containers.BaseBin
  {
    #region uint类型数据
    private int m_t_id;
    public int t_id {
      set {
        m_t_id = value;
        }
      get {
        return m_t_id;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_rank { set; get; }
    public string t_reward { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // When the stream is null the method returns without reading.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //名次ID
      // The rank range stays a raw string; no bounds are parsed from it here.
      t_rank = dis.ReadUTF();    //排名区间
      t_reward = dis.ReadUTF();    //奖励道具
    }
    #endregion bin加载相关代码
  }
  }
