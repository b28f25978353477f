/*
 * Plain field-only carriers of event arguments: one for creating a hanging point, holding player,
 * display and guild data, and one holding a dead entity's id.
 */
namespace Tower.StaticParam
{
/// <summary>
/// 通知创建挂点事件参数
/// </summary>
public class CCreateHangingPointEventParam
{
	public Tower.CPlayer m_role = null;

	public string m_name = null;

	public Tower.CPlayer.EGoodEvilState m_goodEvilState;

	public bool m_attackSign = false;

	public bool m_isShowHp = false;

	public bool m_HasOwnBoss = false;

	public string m_GuildName = null;

	public int m_GuildJob = 0;

	public string m_partName = "RayPoint_NeckHook";
}

public class CDeadEventParam
{
	public int m_entityId = 0;
}

}
