/*
 * Holds one row of the fly table: an int ID followed by nine string columns for path, animation,
 * model, effects, height, speed and shake.
 */
namespace Data.Beans
{
public class t_flyBean : Data.Containers.BaseBin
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
    public string t_path { set; get; }
    public string t_animations { set; get; }
    public string t_model { set; get; }
    public string t_effect { set; get; }
    public string t_height { set; get; }
    public string t_speed { set; get; }
    public string t_special_effect_male { set; get; }
    public string t_special_effect_female { set; get; }
    public string t_shake { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // A null stream is skipped without any read, so no field changes.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //ID
      t_path = dis.ReadUTF();    //路径
      t_animations = dis.ReadUTF();    //骑行动作
      t_model = dis.ReadUTF();
      t_effect = dis.ReadUTF();
      // Height and speed are stored as the raw strings read from the stream, even though they
      // describe amounts; this class does no parsing.
      t_height = dis.ReadUTF();    //跳跃高度
      t_speed = dis.ReadUTF();    //移动速度
      t_special_effect_male = dis.ReadUTF();    //男主角特效
      t_special_effect_female = dis.ReadUTF();    //女主角特效
      t_shake = dis.ReadUTF();    //镜头震动
    }
    #endregion bin加载相关代码
  }
  }
