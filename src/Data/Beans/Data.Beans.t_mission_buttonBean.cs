/*
 * Holds one record of an int id and five strings, read by LoadData in declaration order. All five
 * values after the id are strings, so reordering them would raise no error and would put each
 * value in the wrong property.
 */
namespace Data.Beans
{
	using Data.Containers;
	using Debugger;

	public class t_mission_buttonBean : BaseBin
  {
    public int t_id { set { m_t_id = value; } get { return m_t_id; } }
    private int m_t_id;
    public string t_text { set; get; }
    public string t_param { set; get; }
    public string t_class { set; get; }
    public string t_prefab { set; get; }
    public string t_action { set; get; }
    public t_mission_buttonBean()
    {
      
    }

    public void LoadData(DataInputStream dis)
    {
      if (dis != null)
      {
    m_t_id = dis.ReadInt();
    t_text = dis.ReadUTF();
    t_param = dis.ReadUTF();
    t_class = dis.ReadUTF();
    t_prefab = dis.ReadUTF();
    t_action = dis.ReadUTF();

      }
    }

  }
  
  
}
