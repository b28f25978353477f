/*
 * Holds one row of 78 values, 50 ints and 28 strings, exposed through public properties. LoadData
 * is the only method that fills the row. It goes through the stream once, top to bottom, and each
 * statement takes the next value, so the statement order is the record format itself. Int
 * properties wrap private backing fields that LoadData writes directly; string properties are
 * auto-properties set through their setters. A new instance holds 0 and null everywhere until
 * LoadData gets a non-null stream.
 */
namespace Data.Beans
{
	using Data.Containers;
	using Debugger;

	public class t_mapBean : BaseBin
  {
    /// <summary>
    /// t_id and t_mapId are two separate ints read one after the other; nothing in this class ties
    /// one to the other.
    /// </summary>
    public int t_id { set { m_t_id = value; } get { return m_t_id; } }
    private int m_t_id;
    public int t_mapId { set { m_t_mapId = value; } get { return m_t_mapId; } }
    private int m_t_mapId;
    public int t_isclone { set { m_t_isclone = value; } get { return m_t_isclone; } }
    private int m_t_isclone;
    public int t_clone_type { set { m_t_clone_type = value; } get { return m_t_clone_type; } }
    private int m_t_clone_type;
    public int t_fuben_id { set { m_t_fuben_id = value; } get { return m_t_fuben_id; } }
    private int m_t_fuben_id;
    public string t_mapName { set; get; }
    public int t_maxNum { set { m_t_maxNum = value; } get { return m_t_maxNum; } }
    private int m_t_maxNum;
    public int t_width { set { m_t_width = value; } get { return m_t_width; } }
    private int m_t_width;
    public int t_height { set { m_t_height = value; } get { return m_t_height; } }
    private int m_t_height;
    public int t_map_file_id { set { m_t_map_file_id = value; } get { return m_t_map_file_id; } }
    private int m_t_map_file_id;
    public string t_mapFile { set; get; }
    public string t_bundleFile { set; get; }
    public string t_start_point { set; get; }
    public string t_start_direction { set; get; }
    public string t_start_point2 { set; get; }
    public string t_start_direction2 { set; get; }
    public string t_start_point3 { set; get; }
    public string t_start_direction3 { set; get; }
    public string t_bgm { set; get; }
    public int t_blood_display { set { m_t_blood_display = value; } get { return m_t_blood_display; } }
    private int m_t_blood_display;
    public int t_revive_HP { set { m_t_revive_HP = value; } get { return m_t_revive_HP; } }
    private int m_t_revive_HP;
    public string t_revive { set; get; }
    public string t_revive2 { set; get; }
    public string t_revive3 { set; get; }
    public int t_use_transmission { set { m_t_use_transmission = value; } get { return m_t_use_transmission; } }
    private int m_t_use_transmission;
    public int t_use_revive { set { m_t_use_revive = value; } get { return m_t_use_revive; } }
    private int m_t_use_revive;
    public string t_pattern { set; get; }
    public string t_door { set; get; }
    public int t_map_kill { set { m_t_map_kill = value; } get { return m_t_map_kill; } }
    private int m_t_map_kill;
    public string t_map_spawer { set; get; }
    public int t_map_level { set { m_t_map_level = value; } get { return m_t_map_level; } }
    private int m_t_map_level;
    public string t_maplv_show { set; get; }
    public string t_map_minituji { set; get; }
    public string t_map_minimapzy { set; get; }
    /// <summary>
    /// t_minimap_width and t_minimap_height are separate from t_width and t_height and come much
    /// later in the stream.
    /// </summary>
    public int t_minimap_width { set { m_t_minimap_width = value; } get { return m_t_minimap_width; } }
    private int m_t_minimap_width;
    public int t_minimap_height { set { m_t_minimap_height = value; } get { return m_t_minimap_height; } }
    private int m_t_minimap_height;
    public int t_map_hpshow { set { m_t_map_hpshow = value; } get { return m_t_map_hpshow; } }
    private int m_t_map_hpshow;
    public int t_transfer_mode { set { m_t_transfer_mode = value; } get { return m_t_transfer_mode; } }
    private int m_t_transfer_mode;
    public string t_map_point { set; get; }
    public string t_ai { set; get; }
    public int t_can_double { set { m_t_can_double = value; } get { return m_t_can_double; } }
    private int m_t_can_double;
    public string t_max_door { set; get; }
    public int t_offline_protect_time { set { m_t_offline_protect_time = value; } get { return m_t_offline_protect_time; } }
    private int m_t_offline_protect_time;
    public int t_can_revenge { set { m_t_can_revenge = value; } get { return m_t_can_revenge; } }
    private int m_t_can_revenge;
    public int t_vip_join { set { m_t_vip_join = value; } get { return m_t_vip_join; } }
    private int m_t_vip_join;
    public int t_death_flow { set { m_t_death_flow = value; } get { return m_t_death_flow; } }
    private int m_t_death_flow;
    public int t_player_death_flow { set { m_t_player_death_flow = value; } get { return m_t_player_death_flow; } }
    private int m_t_player_death_flow;
    public int t_collect_flow { set { m_t_collect_flow = value; } get { return m_t_collect_flow; } }
    private int m_t_collect_flow;
    public int t_npc_flow { set { m_t_npc_flow = value; } get { return m_t_npc_flow; } }
    private int m_t_npc_flow;
    public int t_robot_max { set { m_t_robot_max = value; } get { return m_t_robot_max; } }
    private int m_t_robot_max;
    public int t_map_show { set { m_t_map_show = value; } get { return m_t_map_show; } }
    private int m_t_map_show;
    /// <summary>
    /// Property names are case-sensitive, so callers must use t_Countdown and t_hadBubblePoint
    /// exactly as declared.
    /// </summary>
    public int t_Countdown { set { m_t_Countdown = value; } get { return m_t_Countdown; } }
    private int m_t_Countdown;
    public int t_hadBubblePoint { set { m_t_hadBubblePoint = value; } get { return m_t_hadBubblePoint; } }
    private int m_t_hadBubblePoint;
    public int t_function_open { set { m_t_function_open = value; } get { return m_t_function_open; } }
    private int m_t_function_open;
    public int t_auto_fight { set { m_t_auto_fight = value; } get { return m_t_auto_fight; } }
    private int m_t_auto_fight;
    public int t_show_exitbutton { set { m_t_show_exitbutton = value; } get { return m_t_show_exitbutton; } }
    private int m_t_show_exitbutton;
    public int t_auto_task { set { m_t_auto_task = value; } get { return m_t_auto_task; } }
    private int m_t_auto_task;
    public int t_hell_boss { set { m_t_hell_boss = value; } get { return m_t_hell_boss; } }
    private int m_t_hell_boss;
    public int t_layer_boss { set { m_t_layer_boss = value; } get { return m_t_layer_boss; } }
    private int m_t_layer_boss;
    public int t_results { set { m_t_results = value; } get { return m_t_results; } }
    private int m_t_results;
    public int t_can_exitbutton { set { m_t_can_exitbutton = value; } get { return m_t_can_exitbutton; } }
    private int m_t_can_exitbutton;
    public string t_scene { set; get; }
    public string t_scene_tag { set; get; }
    public string t_transfor_grid { set; get; }
    public int t_resurgence { set { m_t_resurgence = value; } get { return m_t_resurgence; } }
    private int m_t_resurgence;
    public int t_cannot_use_item { set { m_t_cannot_use_item = value; } get { return m_t_cannot_use_item; } }
    private int m_t_cannot_use_item;
    public string t_mapdes_altas { set; get; }
    public string t_mapdes_img { set; get; }
    public string t_map_tab { set; get; }
    public int t_can_show_exp { set { m_t_can_show_exp = value; } get { return m_t_can_show_exp; } }
    private int m_t_can_show_exp;
    public int t_transfer { set { m_t_transfer = value; } get { return m_t_transfer; } }
    private int m_t_transfer;
    public int t_level_drop { set { m_t_level_drop = value; } get { return m_t_level_drop; } }
    private int m_t_level_drop;
    public int t_level_protection { set { m_t_level_protection = value; } get { return m_t_level_protection; } }
    private int m_t_level_protection;
    public int t_resurrect_screen { set { m_t_resurrect_screen = value; } get { return m_t_resurrect_screen; } }
    private int m_t_resurrect_screen;
    public int t_drop { set { m_t_drop = value; } get { return m_t_drop; } }
    private int m_t_drop;
    public int t_gang_cast { set { m_t_gang_cast = value; } get { return m_t_gang_cast; } }
    private int m_t_gang_cast;
    /// <summary>
    /// t_mapSound_id is an int; nothing in this class links it to t_map_soundBean.
    /// </summary>
    public int t_mapSound_id { set { m_t_mapSound_id = value; } get { return m_t_mapSound_id; } }
    private int m_t_mapSound_id;
    public int t_exp_show { set { m_t_exp_show = value; } get { return m_t_exp_show; } }
    private int m_t_exp_show;
    /// <summary>
    /// The constructor does nothing, so every value stays at its default until LoadData runs.
    /// </summary>
    public t_mapBean()
    {
      
    }

    /// <summary>
    /// Reads all 78 values in declaration order, and nothing here detects a misaligned read. If the
    /// stored layout gains or loses a column, every later field is filled from the wrong position.
    /// A string read that lands on int data, or the reverse, can garble the rest of the row.
    /// </summary>
    public void LoadData(DataInputStream dis)
    {
      // A null stream skips every read. The bean keeps its current values, which on a fresh
      // instance are 0 for ints and null for strings.
      if (dis != null)
      {
    m_t_id = dis.ReadInt();
    m_t_mapId = dis.ReadInt();
    m_t_isclone = dis.ReadInt();
    m_t_clone_type = dis.ReadInt();
    m_t_fuben_id = dis.ReadInt();
    // The first five values are ints, then t_mapName is the first string, read sixth. Four ints
    // follow, then nine strings in a row, from t_mapFile to t_bgm.
    t_mapName = dis.ReadUTF();
    m_t_maxNum = dis.ReadInt();
    m_t_width = dis.ReadInt();
    m_t_height = dis.ReadInt();
    m_t_map_file_id = dis.ReadInt();
    t_mapFile = dis.ReadUTF();
    t_bundleFile = dis.ReadUTF();
    // The start values come as three point and direction pairs, read interleaved as point,
    // direction, point2, direction2, point3, direction3. All six are strings, so a swapped line
    // would raise no error and would only exchange values.
    t_start_point = dis.ReadUTF();
    t_start_direction = dis.ReadUTF();
    t_start_point2 = dis.ReadUTF();
    t_start_direction2 = dis.ReadUTF();
    t_start_point3 = dis.ReadUTF();
    t_start_direction3 = dis.ReadUTF();
    t_bgm = dis.ReadUTF();
    // From here ints and strings alternate in short runs: two ints, three revive strings, two
    // ints, two strings and so on. Each line's reader call must match the type of the property
    // declared above.
    m_t_blood_display = dis.ReadInt();
    m_t_revive_HP = dis.ReadInt();
    t_revive = dis.ReadUTF();
    t_revive2 = dis.ReadUTF();
    t_revive3 = dis.ReadUTF();
    m_t_use_transmission = dis.ReadInt();
    m_t_use_revive = dis.ReadInt();
    t_pattern = dis.ReadUTF();
    t_door = dis.ReadUTF();
    m_t_map_kill = dis.ReadInt();
    t_map_spawer = dis.ReadUTF();
    m_t_map_level = dis.ReadInt();
    t_maplv_show = dis.ReadUTF();
    t_map_minituji = dis.ReadUTF();
    t_map_minimapzy = dis.ReadUTF();
    m_t_minimap_width = dis.ReadInt();
    m_t_minimap_height = dis.ReadInt();
    m_t_map_hpshow = dis.ReadInt();
    m_t_transfer_mode = dis.ReadInt();
    t_map_point = dis.ReadUTF();
    t_ai = dis.ReadUTF();
    m_t_can_double = dis.ReadInt();
    t_max_door = dis.ReadUTF();
    // Nineteen ints come back to back, from t_offline_protect_time to t_can_exitbutton, with no
    // string between them. A missing or extra line here shifts values without any type change to
    // show it.
    m_t_offline_protect_time = dis.ReadInt();
    m_t_can_revenge = dis.ReadInt();
    m_t_vip_join = dis.ReadInt();
    m_t_death_flow = dis.ReadInt();
    m_t_player_death_flow = dis.ReadInt();
    m_t_collect_flow = dis.ReadInt();
    m_t_npc_flow = dis.ReadInt();
    m_t_robot_max = dis.ReadInt();
    m_t_map_show = dis.ReadInt();
    m_t_Countdown = dis.ReadInt();
    m_t_hadBubblePoint = dis.ReadInt();
    m_t_function_open = dis.ReadInt();
    m_t_auto_fight = dis.ReadInt();
    m_t_show_exitbutton = dis.ReadInt();
    m_t_auto_task = dis.ReadInt();
    m_t_hell_boss = dis.ReadInt();
    m_t_layer_boss = dis.ReadInt();
    m_t_results = dis.ReadInt();
    m_t_can_exitbutton = dis.ReadInt();
    // Three strings, two ints and three more strings come next. Then nine ints, from
    // t_can_show_exp to t_exp_show, end the row; nothing is read after t_exp_show.
    t_scene = dis.ReadUTF();
    t_scene_tag = dis.ReadUTF();
    t_transfor_grid = dis.ReadUTF();
    m_t_resurgence = dis.ReadInt();
    m_t_cannot_use_item = dis.ReadInt();
    t_mapdes_altas = dis.ReadUTF();
    t_mapdes_img = dis.ReadUTF();
    t_map_tab = dis.ReadUTF();
    m_t_can_show_exp = dis.ReadInt();
    m_t_transfer = dis.ReadInt();
    m_t_level_drop = dis.ReadInt();
    m_t_level_protection = dis.ReadInt();
    m_t_resurrect_screen = dis.ReadInt();
    m_t_drop = dis.ReadInt();
    m_t_gang_cast = dis.ReadInt();
    m_t_mapSound_id = dis.ReadInt();
    m_t_exp_show = dis.ReadInt();

      }
    }

  }
  
  
}
