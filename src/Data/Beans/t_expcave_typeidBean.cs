/*
 * Holds one row of the experience-cave type table: an int ID, then two strings, which LoadData
 * reads in that order.
 */
namespace Data.Beans
{
public class t_expcave_typeidBean : Data.Containers.BaseBin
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
    public string t_range { set; get; }
    public string t_drop_id { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // Null input is ignored: nothing is read and the fields keep their old values.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //ID
      t_range = dis.ReadUTF();    //取值范围
      t_drop_id = dis.ReadUTF();    //掉落ID组
    }
    #endregion bin加载相关代码
  }
  }
