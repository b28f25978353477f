/*
 * Holds one record of eleven values, eight ints and three strings, read by LoadData from a
 * DataInputStream in declaration order. Ints sit in backing fields behind simple properties, and
 * strings are auto-properties. A new instance keeps 0 and null until a non-null stream is loaded.
 */
namespace Data.Beans
{
	using Data.Containers;
	using Debugger;

	public class t_mallBean : BaseBin
  {
    public int t_id { set { m_t_id = value; } get { return m_t_id; } }
    private int m_t_id;
    public int t_store_type { set { m_t_store_type = value; } get { return m_t_store_type; } }
    private int m_t_store_type;
    public int t_window_type { set { m_t_window_type = value; } get { return m_t_window_type; } }
    private int m_t_window_type;
    /// <summary>
    /// Here t_item is an int, while in t_lottery_exchangeBean it is a string.
    /// </summary>
    public int t_item { set { m_t_item = value; } get { return m_t_item; } }
    private int m_t_item;
    public int t_item_level { set { m_t_item_level = value; } get { return m_t_item_level; } }
    private int m_t_item_level;
    public string t_cost_present { set; get; }
    public string t_cost_price { set; get; }
    public int t_pic { set { m_t_pic = value; } get { return m_t_pic; } }
    private int m_t_pic;
    public string t_quantity { set; get; }
    public int t_vip { set { m_t_vip = value; } get { return m_t_vip; } }
    private int m_t_vip;
    public int t_position { set { m_t_position = value; } get { return m_t_position; } }
    private int m_t_position;
    public t_mallBean()
    {
      
    }

    public void LoadData(DataInputStream dis)
    {
      // A null stream leaves the bean unchanged.
      if (dis != null)
      {
    m_t_id = dis.ReadInt();
    m_t_store_type = dis.ReadInt();
    m_t_window_type = dis.ReadInt();
    m_t_item = dis.ReadInt();
    m_t_item_level = dis.ReadInt();
    // t_cost_present, t_cost_price and t_quantity are kept as text exactly as read. Nothing here
    // turns them into numbers, so any use as amounts needs parsing.
    t_cost_present = dis.ReadUTF();
    t_cost_price = dis.ReadUTF();
    m_t_pic = dis.ReadInt();
    t_quantity = dis.ReadUTF();
    m_t_vip = dis.ReadInt();
    m_t_position = dis.ReadInt();

      }
    }

  }
  
  
}
