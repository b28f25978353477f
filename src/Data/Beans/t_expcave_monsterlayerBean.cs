/*
 * Holds one row of the experience-cave monster-layer table: an int ID and six string columns,
 * which LoadData fills from a binary stream in a fixed order.
 */
namespace Data.Beans
{
public class t_expcave_monsterlayerBean : Data.Containers.BaseBin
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
    public string t_layer { set; get; }
    public string t_monster { set; get; }
    public string t_elite { set; get; }
    public string t_boss { set; get; }
    public string t_elite_boss { set; get; }
    public string t_super_boss { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // A null stream returns at once and leaves every field at its previous value, so a new
      // instance keeps ID 0 and null strings.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //ID
      t_layer = dis.ReadUTF();    //层数
      t_monster = dis.ReadUTF();    //普通怪
      t_elite = dis.ReadUTF();    //精英怪
      t_boss = dis.ReadUTF();    //BOSS
      t_elite_boss = dis.ReadUTF();    //精英BOSS
      t_super_boss = dis.ReadUTF();    //超强BOSS
    }
    #endregion bin加载相关代码
  }
  }
