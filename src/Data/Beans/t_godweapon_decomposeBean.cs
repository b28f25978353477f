/*
 * Holds one godweapon decompose row: two ints for grade level and the experience to advance, then
 * two strings for the property bonus and display text.
 */
namespace Data.Beans
{
public class t_godweapon_decomposeBean : Data.Containers.BaseBin
  {
    #region uint类型数据
    private int m_t_Decomposepose_level;
    public int t_Decomposepose_level {
      set {
        m_t_Decomposepose_level = value;
        }
      get {
        return m_t_Decomposepose_level;
      }
    }
    private int m_t_Decompose_upExp;
    public int t_Decompose_upExp {
      set {
        m_t_Decompose_upExp = value;
        }
      get {
        return m_t_Decompose_upExp;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_Decompose_property { set; get; }
    public string t_Decompose_LED { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // Returns early on a null stream, leaving all four fields as they were.
      if(dis == null)
      {
        return;
      }
      m_t_Decomposepose_level = dis.ReadInt();    //品质等阶
      // The experience threshold is stored as read; nothing here relates it to the level or checks
      // that it is positive.
      m_t_Decompose_upExp = dis.ReadInt();    //升阶经验
      t_Decompose_property = dis.ReadUTF();    //个人属性加成
      t_Decompose_LED = dis.ReadUTF();    //LED描述
    }
    #endregion bin加载相关代码
  }
  }
