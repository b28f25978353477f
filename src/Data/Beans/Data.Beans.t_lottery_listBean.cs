/*
 * Holds a record of three ints, t_id, t_items and t_priority, that LoadData fills from a
 * DataInputStream in that order. With a null stream the object keeps whatever values it already
 * had.
 */
namespace Data.Beans
{
	using Data.Containers;
	using Debugger;

	public class t_lottery_listBean : BaseBin
  {
    public int t_id { set { m_t_id = value; } get { return m_t_id; } }
    private int m_t_id;
    public int t_items { set { m_t_items = value; } get { return m_t_items; } }
    private int m_t_items;
    public int t_priority { set { m_t_priority = value; } get { return m_t_priority; } }
    private int m_t_priority;
    public t_lottery_listBean()
    {
      
    }

    public void LoadData(DataInputStream dis)
    {
      if (dis != null)
      {
    m_t_id = dis.ReadInt();
    m_t_items = dis.ReadInt();
    m_t_priority = dis.ReadInt();

      }
    }

  }
  
  
}
