/*
 * Holds one record read by LoadData: three ints, the string t_onlineitem, then one more int. Each
 * read takes the next value, so the order must match the stream; swapping the t_onlineitem and
 * t_number reads would misread both, and every read after them.
 */
namespace Data.Beans
{
	using Data.Containers;
	using Debugger;

	public class t_lvrewardBean : BaseBin
  {
    public int t_id { set { m_t_id = value; } get { return m_t_id; } }
    private int m_t_id;
    public int t_biglevel { set { m_t_biglevel = value; } get { return m_t_biglevel; } }
    private int m_t_biglevel;
    public int t_smalllevel { set { m_t_smalllevel = value; } get { return m_t_smalllevel; } }
    private int m_t_smalllevel;
    public string t_onlineitem { set; get; }
    public int t_number { set { m_t_number = value; } get { return m_t_number; } }
    private int m_t_number;
    public t_lvrewardBean()
    {
      
    }

    public void LoadData(DataInputStream dis)
    {
      if (dis != null)
      {
    m_t_id = dis.ReadInt();
    m_t_biglevel = dis.ReadInt();
    m_t_smalllevel = dis.ReadInt();
    t_onlineitem = dis.ReadUTF();
    m_t_number = dis.ReadInt();

      }
    }

  }
  
  
}
