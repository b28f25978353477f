/*
 * Holds one godweapon level row: three ints and five strings, which LoadData reads in a mixed
 * order that matches the record layout.
 */
namespace Data.Beans
{
public class t_godweapon_levelBean : Data.Containers.BaseBin
  {
    #region uint类型数据
    private int m_t_level;
    public int t_level {
      set {
        m_t_level = value;
        }
      get {
        return m_t_level;
      }
    }
    private int m_t_level_experience;
    public int t_level_experience {
      set {
        m_t_level_experience = value;
        }
      get {
        return m_t_level_experience;
      }
    }
    private int m_t_nextLevel_id;
    public int t_nextLevel_id {
      set {
        m_t_nextLevel_id = value;
        }
      get {
        return m_t_nextLevel_id;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_skin_ID { set; get; }
    public string t_provide_property { set; get; }
    public string t_skill { set; get; }
    public string t_tool { set; get; }
    public string t_stage_LED { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // A null stream causes no reads and no field changes.
      if(dis == null)
      {
        return;
      }
      m_t_level = dis.ReadInt();    //等级
      t_skin_ID = dis.ReadUTF();    //外观ID
      // The experience needed for the level is an int read between the skin string and the
      // property string.
      m_t_level_experience = dis.ReadInt();    //升级所需经验
      t_provide_property = dis.ReadUTF();    //提供属性
      t_skill = dis.ReadUTF();    //技能ID
      t_tool = dis.ReadUTF();    //道具ID
      // The linked level id is the only int after the skill and item strings, and one more string
      // still follows it.
      m_t_nextLevel_id = dis.ReadInt();    //降级ID
      t_stage_LED = dis.ReadUTF();    //阶段LED展示内容
    }
    #endregion bin加载相关代码
  }
  }
