/*
 * Holds one groove row: three ints for ID, position and opening cost, then one string, read in
 * that order.
 */
namespace Data.Beans
{
public class t_grooveBean : Data.Containers.BaseBin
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
    private int m_t_place;
    public int t_place {
      set {
        m_t_place = value;
        }
      get {
        return m_t_place;
      }
    }
    private int m_t_groove_diamond;
    public int t_groove_diamond {
      set {
        m_t_groove_diamond = value;
        }
      get {
        return m_t_groove_diamond;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_groove_go { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // When the stream is null the method returns and no field is written.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //装备栏ID
      m_t_place = dis.ReadInt();    //装备栏位置
      // The opening cost is taken as read, with no check for negative values.
      m_t_groove_diamond = dis.ReadInt();    //开启钻石消耗
      t_groove_go = dis.ReadUTF();    //LED描述
    }
    #endregion bin加载相关代码
  }
  }
