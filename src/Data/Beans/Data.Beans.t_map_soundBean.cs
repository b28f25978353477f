/*
 * Holds a record of one int and three strings, read by LoadData in the order t_id, t_coordinates,
 * t_scope, t_sound. The strings are stored as read, and a null stream changes nothing.
 */
namespace Data.Beans
{
	using Data.Containers;
	using Debugger;

	public class t_map_soundBean : BaseBin
  {
    public int t_id { set { m_t_id = value; } get { return m_t_id; } }
    private int m_t_id;
    public string t_coordinates { set; get; }
    public string t_scope { set; get; }
    public string t_sound { set; get; }
    public t_map_soundBean()
    {
      
    }

    public void LoadData(DataInputStream dis)
    {
      if (dis != null)
      {
    m_t_id = dis.ReadInt();
    t_coordinates = dis.ReadUTF();
    t_scope = dis.ReadUTF();
    t_sound = dis.ReadUTF();

      }
    }

  }
  
  
}
