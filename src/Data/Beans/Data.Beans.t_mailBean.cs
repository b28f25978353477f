/*
 * Holds a record of four ints read in sequence by LoadData. Every field, including t_topic and
 * t_content, is numeric, so the bean holds no text itself. A null stream skips loading and leaves
 * all four at 0 on a fresh instance.
 */
namespace Data.Beans
{
	using Data.Containers;
	using Debugger;

	public class t_mailBean : BaseBin
  {
    public int t_id { set { m_t_id = value; } get { return m_t_id; } }
    private int m_t_id;
    public int t_topic { set { m_t_topic = value; } get { return m_t_topic; } }
    private int m_t_topic;
    public int t_source { set { m_t_source = value; } get { return m_t_source; } }
    private int m_t_source;
    public int t_content { set { m_t_content = value; } get { return m_t_content; } }
    private int m_t_content;
    public t_mailBean()
    {
      
    }

    public void LoadData(DataInputStream dis)
    {
      if (dis != null)
      {
    m_t_id = dis.ReadInt();
    m_t_topic = dis.ReadInt();
    m_t_source = dis.ReadInt();
    m_t_content = dis.ReadInt();

      }
    }

  }
  
  
}
