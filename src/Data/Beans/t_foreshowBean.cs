/*
 * Holds one row of the foreshow table: four int columns and nine string columns, loaded from one
 * record by LoadData. Priority follows the ID directly, and the atlas and icon strings come next.
 * The describe and jump ints follow. The remaining seven strings hold the week, level, server-day,
 * month-day, sign-in, VIP and landing values.
 */
namespace Data.Beans
{
public class t_foreshowBean : Data.Containers.BaseBin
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
    private int m_t_priority;
    public int t_priority {
      set {
        m_t_priority = value;
        }
      get {
        return m_t_priority;
      }
    }
    private int m_t_describe;
    public int t_describe {
      set {
        m_t_describe = value;
        }
      get {
        return m_t_describe;
      }
    }
    private int m_t_letsgo;
    public int t_letsgo {
      set {
        m_t_letsgo = value;
        }
      get {
        return m_t_letsgo;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_tuji { set; get; }
    public string t_tubiao { set; get; }
    public string t_week { set; get; }
    public string t_lv_more { set; get; }
    public string t_server_day { set; get; }
    public string t_month_day { set; get; }
    public string t_sign_day { set; get; }
    public string t_lv_vip { set; get; }
    public string t_landing { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // When the stream is null the method returns without any reads.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //ID
      m_t_priority = dis.ReadInt();    //优先级
      t_tuji = dis.ReadUTF();    //图集
      t_tubiao = dis.ReadUTF();    //图标
      // The description here is an int, not text, so it is read with ReadInt. Changing its type
      // would shift every field after it.
      m_t_describe = dis.ReadInt();    //描述
      m_t_letsgo = dis.ReadInt();    //LetsGo
      t_week = dis.ReadUTF();    //开始周
      t_lv_more = dis.ReadUTF();    //等级达到
      t_server_day = dis.ReadUTF();    //开服天数达到
      t_month_day = dis.ReadUTF();    //日子
      t_sign_day = dis.ReadUTF();    //签到天数
      t_lv_vip = dis.ReadUTF();    //vip达到
      t_landing = dis.ReadUTF();    //跳转窗口
    }
    #endregion bin加载相关代码
  }
  }
