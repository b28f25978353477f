/*
 * Holds one row of the facade table, with six int columns and eight string columns. LoadData fills
 * them from one stream record, switching between ReadInt and ReadUTF. The order of these reads
 * must match the column order in the bin file, or every later field would be read from the wrong
 * bytes.
 */
namespace Data.Beans
{
public class t_facadeBean : Data.Containers.BaseBin
  {
    #region uint类型数据
    private int m_t_facade_id;
    public int t_facade_id {
      set {
        m_t_facade_id = value;
        }
      get {
        return m_t_facade_id;
      }
    }
    private int m_t_present;
    public int t_present {
      set {
        m_t_present = value;
        }
      get {
        return m_t_present;
      }
    }
    private int m_t_facade_part;
    public int t_facade_part {
      set {
        m_t_facade_part = value;
        }
      get {
        return m_t_facade_part;
      }
    }
    private int m_t_facade_time;
    public int t_facade_time {
      set {
        m_t_facade_time = value;
        }
      get {
        return m_t_facade_time;
      }
    }
    private int m_t_facade_change;
    public int t_facade_change {
      set {
        m_t_facade_change = value;
        }
      get {
        return m_t_facade_change;
      }
    }
    private int m_t_facade_dress;
    public int t_facade_dress {
      set {
        m_t_facade_dress = value;
        }
      get {
        return m_t_facade_dress;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_item { set; get; }
    public string t_property { set; get; }
    public string t_atlas { set; get; }
    public string t_icon { set; get; }
    public string t_qipao_addition { set; get; }
    public string t_qipao_position { set; get; }
    public string t_qipao_padding { set; get; }
    public string t_facede_pos { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // With a null stream the method returns before reading anything, so the object stays as it
      // was.
      if(dis == null)
      {
        return;
      }
      m_t_facade_id = dis.ReadInt();    //物品id
      t_item = dis.ReadUTF();    //物品名称
      // Int columns go straight into the backing fields. The setters only assign, so the result is
      // the same as going through the properties.
      m_t_present = dis.ReadInt();    //出现概率系数
      m_t_facade_part = dis.ReadInt();    //外形种类
      t_property = dis.ReadUTF();    //属性加成
      m_t_facade_time = dis.ReadInt();    //失效时间
      t_atlas = dis.ReadUTF();    //atlas名称
      t_icon = dis.ReadUTF();    //icon名称
      t_qipao_addition = dis.ReadUTF();    //气泡加成
      t_qipao_position = dis.ReadUTF();    //气泡位置
      t_qipao_padding = dis.ReadUTF();    //气泡边距
      // After five strings in a row come these two flags, read as ints. They sit near the end of
      // the record, after the bubble strings, not with the other ints.
      m_t_facade_change = dis.ReadInt();    //是否可变形
      m_t_facade_dress = dis.ReadInt();    //是否可替换
      t_facede_pos = dis.ReadUTF();    //人物位置
    }
    #endregion bin加载相关代码
  }
  }
