/*
 * Holds one row of the family table, with eight int columns and nine string columns. LoadData
 * reads one record, mixing ReadInt and ReadUTF calls, so the sequence below is the record layout.
 * Moving or dropping one read shifts every later field. Values are stored as read; nothing checks
 * ranges or parses the week and time strings.
 */
namespace Data.Beans
{
public class t_familyBean : Data.Containers.BaseBin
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
    private int m_t_type;
    public int t_type {
      set {
        m_t_type = value;
        }
      get {
        return m_t_type;
      }
    }
    private int m_t_activity_kind;
    public int t_activity_kind {
      set {
        m_t_activity_kind = value;
        }
      get {
        return m_t_activity_kind;
      }
    }
    private int m_t_reroll_time;
    public int t_reroll_time {
      set {
        m_t_reroll_time = value;
        }
      get {
        return m_t_reroll_time;
      }
    }
    private int m_t_enter_item;
    public int t_enter_item {
      set {
        m_t_enter_item = value;
        }
      get {
        return m_t_enter_item;
      }
    }
    private int m_t_enter_dungeon;
    public int t_enter_dungeon {
      set {
        m_t_enter_dungeon = value;
        }
      get {
        return m_t_enter_dungeon;
      }
    }
    private int m_t_enter_times;
    public int t_enter_times {
      set {
        m_t_enter_times = value;
        }
      get {
        return m_t_enter_times;
      }
    }
    private int m_t_boss_id;
    public int t_boss_id {
      set {
        m_t_boss_id = value;
        }
      get {
        return m_t_boss_id;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_name { set; get; }
    public string t_icon { set; get; }
    public string t_icon_set { set; get; }
    public string t_button1 { set; get; }
    public string t_button2 { set; get; }
    public string t_button3 { set; get; }
    public string t_open_week { set; get; }
    public string t_open_time { set; get; }
    public string t_join_item { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // A null stream is a no-op, not an error, so callers get no signal that nothing was read.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //奇遇编号
      t_name = dis.ReadUTF();    //奇遇名称
      // Type and activity kind sit between the name and the icon in the record, so they are read
      // here rather than with the other ints.
      m_t_type = dis.ReadInt();    //奇遇类型
      m_t_activity_kind = dis.ReadInt();    //活动类别
      t_icon = dis.ReadUTF();    //Icon
      t_icon_set = dis.ReadUTF();    //集合icon
      m_t_reroll_time = dis.ReadInt();    //重置次数
      t_button1 = dis.ReadUTF();    //Button1文字
      t_button2 = dis.ReadUTF();    //Button2文字
      t_button3 = dis.ReadUTF();    //Button3文字
      m_t_enter_item = dis.ReadInt();    //可开启进入次数的道具
      m_t_enter_dungeon = dis.ReadInt();    //进入地图ID
      // Open week and open time are kept as the raw strings read from the stream; this method does
      // not split or convert them.
      t_open_week = dis.ReadUTF();    //开启周期
      t_open_time = dis.ReadUTF();    //开启时间
      m_t_enter_times = dis.ReadInt();    //进入次数
      m_t_boss_id = dis.ReadInt();    //冲级之路
      // This is the last read of the method, so the stream is left positioned just after this
      // record's final string.
      t_join_item = dis.ReadUTF();    //参与道具
    }
    #endregion bin加载相关代码
  }
  }
