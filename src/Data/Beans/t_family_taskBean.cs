/*
 * Holds one row of the family task table: eleven int columns and twelve string columns covering
 * the task, its dialogue, NPCs, target and reward. LoadData reads them from one record in a fixed
 * order that mixes both types. After the ID come seven strings before the first int. The NPC ids,
 * delivery settings and series link follow the target strings. Any change to this order must match
 * the bin file layout exactly.
 */
namespace Data.Beans
{
public class t_family_taskBean : Data.Containers.BaseBin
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
    private int m_t_script_id;
    public int t_script_id {
      set {
        m_t_script_id = value;
        }
      get {
        return m_t_script_id;
      }
    }
    private int m_t_do_task_npc_id;
    public int t_do_task_npc_id {
      set {
        m_t_do_task_npc_id = value;
        }
      get {
        return m_t_do_task_npc_id;
      }
    }
    private int m_t_npc_func_id;
    public int t_npc_func_id {
      set {
        m_t_npc_func_id = value;
        }
      get {
        return m_t_npc_func_id;
      }
    }
    private int m_t_deliver_type;
    public int t_deliver_type {
      set {
        m_t_deliver_type = value;
        }
      get {
        return m_t_deliver_type;
      }
    }
    private int m_t_deliver_delay;
    public int t_deliver_delay {
      set {
        m_t_deliver_delay = value;
        }
      get {
        return m_t_deliver_delay;
      }
    }
    private int m_t_accept_npc_id;
    public int t_accept_npc_id {
      set {
        m_t_accept_npc_id = value;
        }
      get {
        return m_t_accept_npc_id;
      }
    }
    private int m_t_deliver_npc_id;
    public int t_deliver_npc_id {
      set {
        m_t_deliver_npc_id = value;
        }
      get {
        return m_t_deliver_npc_id;
      }
    }
    private int m_t_task_ai;
    public int t_task_ai {
      set {
        m_t_task_ai = value;
        }
      get {
        return m_t_task_ai;
      }
    }
    private int m_t_serisid;
    public int t_serisid {
      set {
        m_t_serisid = value;
        }
      get {
        return m_t_serisid;
      }
    }
    private int m_t_target_spawer;
    public int t_target_spawer {
      set {
        m_t_target_spawer = value;
        }
      get {
        return m_t_target_spawer;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_task_name { set; get; }
    public string t_level_section { set; get; }
    public string t_describe { set; get; }
    public string t_complete_describe { set; get; }
    public string t_accept_dialogue { set; get; }
    public string t_dialogue { set; get; }
    public string t_do_task_dialogue { set; get; }
    public string t_target { set; get; }
    public string t_end_need { set; get; }
    public string t_reward { set; get; }
    public string t_accept_sign { set; get; }
    public string t_finish_sign { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // When the stream is null the method returns without reading, so all twenty-three fields
      // keep their previous values.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //id
      // Seven strings follow the ID back to back, from the task name through the task dialogue.
      // None of them is checked for being empty.
      t_task_name = dis.ReadUTF();
      t_level_section = dis.ReadUTF();
      t_describe = dis.ReadUTF();    //任务描述
      t_complete_describe = dis.ReadUTF();
      t_accept_dialogue = dis.ReadUTF();
      t_dialogue = dis.ReadUTF();
      t_do_task_dialogue = dis.ReadUTF();
      // The script id is the first int after those seven strings. Reading it with the wrong call
      // would throw off every later read in the record.
      m_t_script_id = dis.ReadInt();    //任务相关剧本
      t_target = dis.ReadUTF();    //任务目标
      t_end_need = dis.ReadUTF();
      m_t_do_task_npc_id = dis.ReadInt();    //可执行任务的NPCid
      m_t_npc_func_id = dis.ReadInt();    //NPC的功能功能
      t_reward = dis.ReadUTF();    //奖励物品
      // Delivery type, delay, both NPC ids, task AI and the next-series id are six ints read one
      // after another in this order.
      m_t_deliver_type = dis.ReadInt();    //交付类型
      m_t_deliver_delay = dis.ReadInt();    //延迟交付时间
      m_t_accept_npc_id = dis.ReadInt();    //接受任务NPC
      m_t_deliver_npc_id = dis.ReadInt();    //交付任务 NPCID
      m_t_task_ai = dis.ReadInt();    //任务AI
      m_t_serisid = dis.ReadInt();    //下一序列
      // Two sign strings and then one last int close the record; the target transfer point is the
      // final read.
      t_accept_sign = dis.ReadUTF();    //领取任务标志物
      t_finish_sign = dis.ReadUTF();    //交付任务标示物
      m_t_target_spawer = dis.ReadInt();    //目标传送点
    }
    #endregion bin加载相关代码
  }
  }
