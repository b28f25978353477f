/*
 * Holds one global configuration row: an int ID, a string parameter and an int parameter, read in
 * that order.
 */
namespace Data.Beans
{
public class t_globalBean : Data.Containers.BaseBin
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
    private int m_t_int_param;
    public int t_int_param {
      set {
        m_t_int_param = value;
        }
      get {
        return m_t_int_param;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_string_param { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // On a null stream nothing is read.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //ID
      // The string parameter sits between the two ints, so it is read before the int parameter
      // even though it is declared after it.
      t_string_param = dis.ReadUTF();    //配置参数
      m_t_int_param = dis.ReadInt();    //测试数据
    }
    #endregion bin加载相关代码
  }
  }
