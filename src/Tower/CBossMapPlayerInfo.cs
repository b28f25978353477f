/*
 * Holds one player's name, ids, distance and a flag for boss-map use.
 */
namespace Tower
{
  public class CBossMapPlayerInfo
  {
    public float m_dis;
    public bool m_isTrue;
    public string m_name = string.Empty;
    public string m_roleId = string.Empty;
    public int m_entityId = -1;
  }
}
