/*
 * Holds one reward-recovery row: an int ID, the reward string, then two int costs.
 */
namespace Data.Beans
{
public class t_gift_backBean : Data.Containers.BaseBin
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
    private int m_t_cost_tongbi;
    public int t_cost_tongbi {
      set {
        m_t_cost_tongbi = value;
        }
      get {
        return m_t_cost_tongbi;
      }
    }
    private int m_t_cost_yuanbao;
    public int t_cost_yuanbao {
      set {
        m_t_cost_yuanbao = value;
        }
      get {
        return m_t_cost_yuanbao;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_reward { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // Null input leaves both costs and the reward untouched.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //找回ID
      t_reward = dis.ReadUTF();    //找回的奖励
      // The costs come after the reward string in the record, even though they are declared before
      // it. The read order, not the declaration order, decides the layout.
      m_t_cost_tongbi = dis.ReadInt();    //消耗铜币
      m_t_cost_yuanbao = dis.ReadInt();    //元宝
    }
    #endregion bin加载相关代码
  }
  }
