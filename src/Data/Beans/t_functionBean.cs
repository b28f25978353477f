/*
 * Holds one row of the function table: twenty-eight int columns and twenty-three string columns,
 * fifty-one reads in all. LoadData reads them from one record and switches between ReadInt and
 * ReadUTF many times. The order of the statements below is the column order in the file, not the
 * order in which the properties are declared. Values are stored as read: open conditions,
 * positions, rotations and zooms stay unparsed strings, and flag ints are not range-checked.
 */
namespace Data.Beans
{
public class t_functionBean : Data.Containers.BaseBin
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
    private int m_t_type;
    public int t_type {
      set {
        m_t_type = value;
        }
      get {
        return m_t_type;
      }
    }
    private int m_t_series;
    public int t_series {
      set {
        m_t_series = value;
        }
      get {
        return m_t_series;
      }
    }
    private int m_t_series_affiliation;
    public int t_series_affiliation {
      set {
        m_t_series_affiliation = value;
        }
      get {
        return m_t_series_affiliation;
      }
    }
    private int m_t_function_type;
    public int t_function_type {
      set {
        m_t_function_type = value;
        }
      get {
        return m_t_function_type;
      }
    }
    private int m_t_describe_external;
    public int t_describe_external {
      set {
        m_t_describe_external = value;
        }
      get {
        return m_t_describe_external;
      }
    }
    private int m_t_describe_interior;
    public int t_describe_interior {
      set {
        m_t_describe_interior = value;
        }
      get {
        return m_t_describe_interior;
      }
    }
    private int m_t_condition;
    public int t_condition {
      set {
        m_t_condition = value;
        }
      get {
        return m_t_condition;
      }
    }
    private int m_t_nextId;
    public int t_nextId {
      set {
        m_t_nextId = value;
        }
      get {
        return m_t_nextId;
      }
    }
    private int m_t_show_tips;
    public int t_show_tips {
      set {
        m_t_show_tips = value;
        }
      get {
        return m_t_show_tips;
      }
    }
    private int m_t_real_descirble;
    public int t_real_descirble {
      set {
        m_t_real_descirble = value;
        }
      get {
        return m_t_real_descirble;
      }
    }
    private int m_t_map_support;
    public int t_map_support {
      set {
        m_t_map_support = value;
        }
      get {
        return m_t_map_support;
      }
    }
    private int m_t_wnd_open;
    public int t_wnd_open {
      set {
        m_t_wnd_open = value;
        }
      get {
        return m_t_wnd_open;
      }
    }
    private int m_t_trigger_term;
    public int t_trigger_term {
      set {
        m_t_trigger_term = value;
        }
      get {
        return m_t_trigger_term;
      }
    }
    private int m_t_trigger_par;
    public int t_trigger_par {
      set {
        m_t_trigger_par = value;
        }
      get {
        return m_t_trigger_par;
      }
    }
    private int m_t_mode_show;
    public int t_mode_show {
      set {
        m_t_mode_show = value;
        }
      get {
        return m_t_mode_show;
      }
    }
    private int m_t_show_icon;
    public int t_show_icon {
      set {
        m_t_show_icon = value;
        }
      get {
        return m_t_show_icon;
      }
    }
    private int m_t_mode_name;
    public int t_mode_name {
      set {
        m_t_mode_name = value;
        }
      get {
        return m_t_mode_name;
      }
    }
    private int m_t_mode_dis;
    public int t_mode_dis {
      set {
        m_t_mode_dis = value;
        }
      get {
        return m_t_mode_dis;
      }
    }
    private int m_t_can_show;
    public int t_can_show {
      set {
        m_t_can_show = value;
        }
      get {
        return m_t_can_show;
      }
    }
    private int m_t_tap_show_level;
    public int t_tap_show_level {
      set {
        m_t_tap_show_level = value;
        }
      get {
        return m_t_tap_show_level;
      }
    }
    private int m_t_sequence;
    public int t_sequence {
      set {
        m_t_sequence = value;
        }
      get {
        return m_t_sequence;
      }
    }
    private int m_t_left_type;
    public int t_left_type {
      set {
        m_t_left_type = value;
        }
      get {
        return m_t_left_type;
      }
    }
    private int m_t_power;
    public int t_power {
      set {
        m_t_power = value;
        }
      get {
        return m_t_power;
      }
    }
    private int m_t_right_show;
    public int t_right_show {
      set {
        m_t_right_show = value;
        }
      get {
        return m_t_right_show;
      }
    }
    private int m_t_right_describe;
    public int t_right_describe {
      set {
        m_t_right_describe = value;
        }
      get {
        return m_t_right_describe;
      }
    }
    private int m_t_btn_type;
    public int t_btn_type {
      set {
        m_t_btn_type = value;
        }
      get {
        return m_t_btn_type;
      }
    }
    private int m_t_btn_go;
    public int t_btn_go {
      set {
        m_t_btn_go = value;
        }
      get {
        return m_t_btn_go;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_function_name { set; get; }
    public string t_atlasName { set; get; }
    public string t_iconName { set; get; }
    public string t_open_condition { set; get; }
    public string t_real_open { set; get; }
    public string t_target_open { set; get; }
    public string t_function_icon { set; get; }
    public string t_function_icon_set { set; get; }
    public string t_fly_icon { set; get; }
    public string t_mode { set; get; }
    public string t_zoom { set; get; }
    public string t_pos { set; get; }
    public string t_rotation { set; get; }
    public string t_pop_zoom { set; get; }
    public string t_pop_pos { set; get; }
    public string t_pop_rotation { set; get; }
    public string t_model { set; get; }
    public string t_model_pos { set; get; }
    public string t_model_tuji { set; get; }
    public string t_model_picture { set; get; }
    public string t_table_name { set; get; }
    public string t_right_item { set; get; }
    public string t_right_itemdb { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // A null stream means no reads at all. Every int keeps its previous value (0 on a new
      // instance), and every string stays as it was, null if never set.
      if(dis == null)
      {
        return;
      }
      // The first five columns are ints: ID, category, series, series tree and table category.
      m_t_id = dis.ReadInt();    //功能ID
      // Category and series come right after the ID. Reading them as strings would pull the wrong
      // bytes and shift the name and atlas reads.
      m_t_type = dis.ReadInt();    //游戏功能大类
      m_t_series = dis.ReadInt();    //系列
      m_t_series_affiliation = dis.ReadInt();    //系列标记树
      m_t_function_type = dis.ReadInt();    //配表大类
      // Three strings follow (name, atlas and small icon) before the two description ints.
      t_function_name = dis.ReadUTF();    //中文名称
      t_atlasName = dis.ReadUTF();    //功能图集
      t_iconName = dis.ReadUTF();    //功能小图标
      m_t_describe_external = dis.ReadInt();    //描白(界面左上角)
      m_t_describe_interior = dis.ReadInt();    //描绍(界面右上上角)
      // The condition flag is read before the condition strings. The method reads both strings
      // whatever the flag holds, so it expects every record to have the same shape.
      m_t_condition = dis.ReadInt();    //是否需要开启条件
      t_open_condition = dis.ReadUTF();    //完成条件
      t_real_open = dis.ReadUTF();    //开启条件解析
      // Next id, locked-level tip and description are three ints that sit between the
      // open-condition strings and the target string.
      m_t_nextId = dis.ReadInt();    //下一级系统
      m_t_show_tips = dis.ReadInt();    //未开启等级
      m_t_real_descirble = dis.ReadInt();    //描述信息
      t_target_open = dis.ReadUTF();    //开启目标
      m_t_map_support = dis.ReadInt();    //地图支持
      // The icon pair is read with ReadUTF, unlike the show-icon flag further down, which is an
      // int.
      t_function_icon = dis.ReadUTF();    //icon
      t_function_icon_set = dis.ReadUTF();    //集合icon
      m_t_wnd_open = dis.ReadInt();    //主界面显示
      // Trigger term and parameter are two separate ints. They are stored as given and not checked
      // against each other.
      m_t_trigger_term = dis.ReadInt();    //触发条件
      m_t_trigger_par = dis.ReadInt();    //参数
      m_t_mode_show = dis.ReadInt();    //展示模式
      // The fly-in icon string falls between two ints, mode show and show icon.
      t_fly_icon = dis.ReadUTF();    //飞入icon
      m_t_show_icon = dis.ReadInt();    //是否显示提示
      // The UI mode is a string placed between the show-icon int and the two name ints.
      t_mode = dis.ReadUTF();    //天天系统UImode
      m_t_mode_name = dis.ReadInt();    //说明传名字
      m_t_mode_dis = dis.ReadInt();    //模型描绍传名字
      // Six transform strings follow in a fixed order: zoom, position and rotation, then the same
      // three for the popup. None is split into numbers here.
      t_zoom = dis.ReadUTF();    //缩放
      t_pos = dis.ReadUTF();    //位置
      t_rotation = dis.ReadUTF();    //旋转
      t_pop_zoom = dis.ReadUTF();    //弹框缩放
      t_pop_pos = dis.ReadUTF();    //弹框位置
      t_pop_rotation = dis.ReadUTF();    //弹框旋转
      // Four ints in a row: formal-display flag, main UI rotation order, open order and UI model
      // type.
      m_t_can_show = dis.ReadInt();    //是否正式显示
      m_t_tap_show_level = dis.ReadInt();    //主界面轮换显示的顺序
      m_t_sequence = dis.ReadInt();    //开启顺序
      m_t_left_type = dis.ReadInt();    //UI调用模型
      // Four strings follow for the showcase model, its position, and the popup atlas and picture.
      t_model = dis.ReadUTF();    //展示模型
      t_model_pos = dis.ReadUTF();    //UI展示模型位置
      t_model_tuji = dis.ReadUTF();    //弹框图集名称
      t_model_picture = dis.ReadUTF();    //弹框图片付名称
      // The power score is a single int between the model strings and the table name, so it must
      // be read at exactly this point.
      m_t_power = dis.ReadInt();    //功能总战力评分
      t_table_name = dis.ReadUTF();    //配表名称
      // The right-side flag is an int read before the two right-side item strings that go with it.
      m_t_right_show = dis.ReadInt();    //是否获得物品
      t_right_item = dis.ReadUTF();    //右侧物品
      t_right_itemdb = dis.ReadUTF();    //右侧物品点击面板
      // The last three columns are ints, and the button int is the final read of the record.
      m_t_right_describe = dis.ReadInt();    //右侧描述
      m_t_btn_type = dis.ReadInt();    //LED特效表现
      m_t_btn_go = dis.ReadInt();    //按钮表现
    }
    #endregion bin加载相关代码
  }
  }
