/*
 * Holds one row of the gang dungeon table: an ID, five strings for name, map, spawn group, revive
 * point and birth point, then two ints, read in that order.
 */
namespace Data.Beans
{
public class t_gang_dungeonBean : Data.Containers.BaseBin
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
    private int m_t_integral_speed;
    public int t_integral_speed {
      set {
        m_t_integral_speed = value;
        }
      get {
        return m_t_integral_speed;
      }
    }
    private int m_t_change;
    public int t_change {
      set {
        m_t_change = value;
        }
      get {
        return m_t_change;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_name { set; get; }
    public string t_map { set; get; }
    public string t_resources { set; get; }
    public string t_resurrection { set; get; }
    public string t_born { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // A null stream returns early and leaves all eight fields unchanged.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //副本ID
      t_name = dis.ReadUTF();    //副本名字
      t_map = dis.ReadUTF();    //地图名字
      t_resources = dis.ReadUTF();    //出生组
      t_resurrection = dis.ReadUTF();    //复活点
      t_born = dis.ReadUTF();    //出生点
      // The two trailing ints come only after all five strings, so they must stay last to match
      // the record.
      m_t_integral_speed = dis.ReadInt();    //积分速度
      m_t_change = dis.ReadInt();    //是否可变身
    }
    #endregion bin加载相关代码
  }
  }
