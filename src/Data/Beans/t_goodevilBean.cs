/*
 * Holds one good-evil row: an int ID, a range string, a death-drop int, and four strings for drop
 * weighting, name colours and drop probability.
 */
namespace Data.Beans
{
public class t_goodevilBean : Data.Containers.BaseBin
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
    private int m_t_goodevil_die;
    public int t_goodevil_die {
      set {
        m_t_goodevil_die = value;
        }
      get {
        return m_t_goodevil_die;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_range { set; get; }
    public string t_drop_weight { set; get; }
    public string t_name_color { set; get; }
    public string t_name_colortwo { set; get; }
    public string t_drop_probability { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // Null input returns at once with no reads.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //名称id
      // The range is kept as the raw string. This class does not split it into bounds or check
      // that ranges in different rows do not overlap.
      t_range = dis.ReadUTF();    //善恶区间
      m_t_goodevil_die = dis.ReadInt();    //死亡掉落
      t_drop_weight = dis.ReadUTF();    //掉落概率
      t_name_color = dis.ReadUTF();    //普通名字颜色
      t_name_colortwo = dis.ReadUTF();    //描边名字颜色
      t_drop_probability = dis.ReadUTF();    //掉落概率
    }
    #endregion bin加载相关代码
  }
  }
