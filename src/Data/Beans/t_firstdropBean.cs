/*
 * Holds one row of the first-clear table: two ints, then one reward string, which LoadData reads
 * in that order.
 */
namespace Data.Beans
{
public class t_firstdropBean : Data.Containers.BaseBin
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
    private int m_t_number;
    public int t_number {
      set {
        m_t_number = value;
        }
      get {
        return m_t_number;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_drop { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // Null input returns early; the count and reward are left as they were rather than reset.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //首通编号
      m_t_number = dis.ReadInt();    //首通需求次数
      t_drop = dis.ReadUTF();    //首通奖励
    }
    #endregion bin加载相关代码
  }
  }
