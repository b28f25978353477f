/*
 * Holds one record read by LoadData from a DataInputStream: an int id, the string t_item, then
 * three ints. Each read takes the next value from the stream, so the statement order must match
 * the stored layout. A new instance keeps 0 in the ints and null in t_item until a non-null stream
 * is loaded.
 */
namespace Data.Beans
{
	using Data.Containers;
	using Debugger;

	public class t_lottery_exchangeBean : BaseBin
  {
    public int t_id { set { m_t_id = value; } get { return m_t_id; } }
    private int m_t_id;
    public string t_item { set; get; }
    public int t_sheet { set { m_t_sheet = value; } get { return m_t_sheet; } }
    private int m_t_sheet;
    public int t_priority { set { m_t_priority = value; } get { return m_t_priority; } }
    private int m_t_priority;
    public int t_point { set { m_t_point = value; } get { return m_t_point; } }
    private int m_t_point;
    public t_lottery_exchangeBean()
    {
      
    }

    public void LoadData(DataInputStream dis)
    {
      if (dis != null)
      {
    m_t_id = dis.ReadInt();
    t_item = dis.ReadUTF();
    m_t_sheet = dis.ReadInt();
    m_t_priority = dis.ReadInt();
    m_t_point = dis.ReadInt();

      }
    }

  }
  
  
}
