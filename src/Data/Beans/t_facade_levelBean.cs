/*
 * Holds one row of the facade level table: three int columns for level, cost and extra property,
 * all read with ReadInt in that order.
 */
namespace Data.Beans
{
public class t_facade_levelBean : Data.Containers.BaseBin
  {
    #region uint类型数据
    private int m_t_facade_level;
    public int t_facade_level {
      set {
        m_t_facade_level = value;
        }
      get {
        return m_t_facade_level;
      }
    }
    private int m_t_cost;
    public int t_cost {
      set {
        m_t_cost = value;
        }
      get {
        return m_t_cost;
      }
    }
    private int m_t_property;
    public int t_property {
      set {
        m_t_property = value;
        }
      get {
        return m_t_property;
      }
    }
    #endregion uint类型数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // Returning on null leaves the three ints at their prior values, which are 0 for a new
      // instance.
      if(dis == null)
      {
        return;
      }
      m_t_facade_level = dis.ReadInt();    //外形等级
      m_t_cost = dis.ReadInt();    //升级消耗
      m_t_property = dis.ReadInt();    //额外属性
    }
    #endregion bin加载相关代码
  }
  }
