/*
 * Holds one question-and-answer row: an int ID followed by the question string and the answer
 * string.
 */
namespace Data.Beans
{
public class t_gang_questionBean : Data.Containers.BaseBin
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
    public string t_question { set; get; }
    public string t_anwser { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // Null input is ignored, so on a new instance the ID stays 0 and both strings stay null.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //问题ID
      t_question = dis.ReadUTF();    //问题内容
      t_anwser = dis.ReadUTF();    //答案
    }
    #endregion bin加载相关代码
  }
  }
