/*
 * Holds one record of 31 values, 17 ints and 14 strings, read from a DataInputStream. Ints sit in
 * private backing fields behind public properties, and strings are auto-properties. LoadData is
 * the only method that fills the record. It reads every value once in a fixed order, so the order
 * of statements in LoadData is the record layout. Public setters let other code overwrite any
 * value after loading.
 */
namespace Data.Beans
{
	using Data.Containers;
	using Debugger;

	public class t_main_taskBean : BaseBin
  {
    public int t_id { set { m_t_id = value; } get { return m_t_id; } }
    private int m_t_id;
    public string t_task_name { set; get; }
    public string t_describe { set; get; }
    public string t_complete_describe { set; get; }
    public string t_accept_dialogue { set; get; }
    public string t_dialogue { set; get; }
    public string t_do_task_dialogue { set; get; }
    public string t_drama_series { set; get; }
    public int t_script_id { set { m_t_script_id = value; } get { return m_t_script_id; } }
    private int m_t_script_id;
    public int t_do_task_npc_id { set { m_t_do_task_npc_id = value; } get { return m_t_do_task_npc_id; } }
    private int m_t_do_task_npc_id;
    public int t_npc_func_id { set { m_t_npc_func_id = value; } get { return m_t_npc_func_id; } }
    private int m_t_npc_func_id;
    public int t_deliver_type { set { m_t_deliver_type = value; } get { return m_t_deliver_type; } }
    private int m_t_deliver_type;
    public int t_deliver_delay { set { m_t_deliver_delay = value; } get { return m_t_deliver_delay; } }
    private int m_t_deliver_delay;
    public int t_accept_npc_id { set { m_t_accept_npc_id = value; } get { return m_t_accept_npc_id; } }
    private int m_t_accept_npc_id;
    public int t_deliver_npc_id { set { m_t_deliver_npc_id = value; } get { return m_t_deliver_npc_id; } }
    private int m_t_deliver_npc_id;
    public string t_target { set; get; }
    public int t_probability { set { m_t_probability = value; } get { return m_t_probability; } }
    private int m_t_probability;
    public int t_deduct_flag { set { m_t_deduct_flag = value; } get { return m_t_deduct_flag; } }
    private int m_t_deduct_flag;
    public string t_end_need { set; get; }
    public string t_reward { set; get; }
    public int t_follow_up_id { set { m_t_follow_up_id = value; } get { return m_t_follow_up_id; } }
    private int m_t_follow_up_id;
    public int t_serialID { set { m_t_serialID = value; } get { return m_t_serialID; } }
    private int m_t_serialID;
    public int t_strengthen { set { m_t_strengthen = value; } get { return m_t_strengthen; } }
    private int m_t_strengthen;
    public string t_magic_show { set; get; }
    public int t_can_fly { set { m_t_can_fly = value; } get { return m_t_can_fly; } }
    private int m_t_can_fly;
    /// <summary>
    /// t_serisid and t_serialID are separate ints, read at different positions in LoadData.
    /// </summary>
    public int t_serisid { set { m_t_serisid = value; } get { return m_t_serisid; } }
    private int m_t_serisid;
    public string t_accept_sign { set; get; }
    public string t_finish_sign { set; get; }
    public string t_mission_button { set; get; }
    public int t_fake { set { m_t_fake = value; } get { return m_t_fake; } }
    private int m_t_fake;
    public int t_target_spawer { set { m_t_target_spawer = value; } get { return m_t_target_spawer; } }
    private int m_t_target_spawer;
    public t_main_taskBean()
    {
      
    }

    /// <summary>
    /// Reads the fields strictly in declaration order. Adding, removing or reordering a line moves
    /// every later read onto the wrong value. Reading an int where a string is stored, or the
    /// reverse, garbles the rest of the record.
    /// </summary>
    public void LoadData(DataInputStream dis)
    {
      // With a null stream nothing is read. A fresh bean keeps 0 in its ints and null in its
      // strings, and a reused bean keeps its previous record.
      if (dis != null)
      {
    m_t_id = dis.ReadInt();
    // Seven strings follow the id back to back, from t_task_name through t_drama_series; a swap
    // among them raises no error and only moves text between properties.
    t_task_name = dis.ReadUTF();
    t_describe = dis.ReadUTF();
    t_complete_describe = dis.ReadUTF();
    t_accept_dialogue = dis.ReadUTF();
    t_dialogue = dis.ReadUTF();
    t_do_task_dialogue = dis.ReadUTF();
    t_drama_series = dis.ReadUTF();
    // Seven ints follow, from t_script_id to t_deliver_npc_id. They are written straight to the
    // backing fields, which has the same effect as the setters because the setters only assign.
    m_t_script_id = dis.ReadInt();
    m_t_do_task_npc_id = dis.ReadInt();
    m_t_npc_func_id = dis.ReadInt();
    m_t_deliver_type = dis.ReadInt();
    m_t_deliver_delay = dis.ReadInt();
    m_t_accept_npc_id = dis.ReadInt();
    m_t_deliver_npc_id = dis.ReadInt();
    // t_target, t_end_need and t_reward are stored exactly as read, with no parsing or checks
    // here.
    t_target = dis.ReadUTF();
    m_t_probability = dis.ReadInt();
    m_t_deduct_flag = dis.ReadInt();
    t_end_need = dis.ReadUTF();
    t_reward = dis.ReadUTF();
    m_t_follow_up_id = dis.ReadInt();
    m_t_serialID = dis.ReadInt();
    m_t_strengthen = dis.ReadInt();
    t_magic_show = dis.ReadUTF();
    m_t_can_fly = dis.ReadInt();
    m_t_serisid = dis.ReadInt();
    // Three strings in a row, then two ints; the record ends with t_target_spawer.
    t_accept_sign = dis.ReadUTF();
    t_finish_sign = dis.ReadUTF();
    t_mission_button = dis.ReadUTF();
    m_t_fake = dis.ReadInt();
    m_t_target_spawer = dis.ReadInt();

      }
    }

  }
  
  
}
