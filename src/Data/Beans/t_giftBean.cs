/*
 * Holds one gift row with two ints, ID and item type, followed by five strings for the bundle
 * contents and selection limits.
 */
namespace Data.Beans
{
public class t_giftBean : Data.Containers.BaseBin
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
    private int m_t_item_type;
    public int t_item_type {
      set {
        m_t_item_type = value;
        }
      get {
        return m_t_item_type;
      }
    }
    #endregion uint类型数据

    #region 字符串类型的数据
    public string t_need_item { set; get; }
    public string t_item_params { set; get; }
    public string t_zb_item { set; get; }
    public string t_item_num { set; get; }
    public string t_equip_num { set; get; }

    #endregion 字符串类型的数据

    #region bin加载相关代码

    // 读取bin文件
    public void LoadData(DataInputStream dis)
    {
      // A null stream returns before any read.
      if(dis == null)
      {
        return;
      }
      m_t_id = dis.ReadInt();    //物品ID
      m_t_item_type = dis.ReadInt();    //物品类型
      t_need_item = dis.ReadUTF();    //礼包物品
      t_item_params = dis.ReadUTF();    //可领取物品
      t_zb_item = dis.ReadUTF();    //可自选道具
      // The two selection limits are read with ReadUTF and kept as strings, so any numeric
      // comparison must parse them first.
      t_item_num = dis.ReadUTF();    //可选道具次数上限
      t_equip_num = dis.ReadUTF();    //可选装备次数上限
    }
    #endregion bin加载相关代码
  }
  }
